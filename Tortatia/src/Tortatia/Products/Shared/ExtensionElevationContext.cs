/*
 * Elevation context that sends its drawing work back to the ExtensionSystem it was built with.
 * Both elevation and isometric drawing go through that system, and selecting the context registers
 * it with the system's elevation utility.
 */
using Foundation.Canvas;
using DrawingNET;

namespace Tortatia.Products.Shared
{
    public class ExtensionElevationContext : ElevationContext
    {
        private readonly ExtensionSystem System;

        public ExtensionElevationContext(ExtensionSystem system, string name)
        {
            System = system;
            Name = name;
        }

        public override DrawingNET.Drawing CreateISODrawing()
        {
            // The isometric view is drawn into a new DrawingNET.Drawing through a DrawingDrawer
            // adapter.
            var drawing = new DrawingNET.Drawing();
            System.DrawIsometric(new DrawingDrawer(drawing));
            return drawing;
        }

        public override void DrawElevation(IGraphics2D G)
        {
            System.DrawElevation(G, this);
        }

        public override string GetName()
        {
            return Name;
        }

        /// <summary>
        /// Both face queries return false, so this context always reports a single face.
        /// </summary>
        public override bool HasDoubleFace()
        {
            return false;
        }

        public override bool IsDoubleFace()
        {
            return false;
        }

        public override void Select()
        {
            System.GetElevationUtility().SetElevationContext(this);
        }
    }
}
