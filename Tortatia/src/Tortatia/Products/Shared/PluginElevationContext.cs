/*
 * Elevation context that hands its drawings to the PluginSystem by name: "ISO" for the ISO view,
 * and "Elevation" for the elevation. It always reports a single face, and selecting it registers
 * it with the system's elevation utility.
 */
using DrawingNET;
using Foundation.Canvas;
using Utils.Core3D;

namespace Tortatia.Products.Shared
{
    public class PluginElevationContext : ElevationContext
    {
        private readonly PluginSystem System;

        public PluginElevationContext(PluginSystem system, string name)
        {
            this.System = system;
            Name = name;
        }

        public override Drawing CreateISODrawing()
        {
            return this.System.CreateDrawing("ISO");
        }

        public override void DrawElevation(IGraphics2D G)
        {
            // Wraps G in an adapter so the Drawing can render onto the IGraphics2D surface.
            var drawer = new Graphics2DDrawer(G);
            this.System.CreateDrawing("Elevation").Draw(drawer);
        }

        public override string GetName()
        {
            return Name;
        }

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
            this.System.GetElevationUtility().SetElevationContext(this);
        }
    }
}
