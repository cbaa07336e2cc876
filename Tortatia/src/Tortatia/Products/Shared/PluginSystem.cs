/*
 * Placeholder system with a fixed 72 by 36 zone and no sub-objects. Its plan view is an outlined
 * zone with "Deprecated System" centred inside. CreateDrawing returns a new empty Drawing whatever
 * name is asked for, and the row moves from IRows do nothing.
 */
using DrawingNET;
using Foundation.Canvas;
using System.Drawing;

namespace Tortatia.Products.Shared
{
    public class PluginSystem : GenericSystem, IRows
    {
        public string Data;

        public PluginSystem(string name)
        {
            this.ElevationUtility = new PluginElevationUtility();
        }

        public override void BuildSubObjects()
        {
            SubObjects.Clear();
        }

        public Drawing CreateDrawing(string name)
        {
            return new DrawingNET.Drawing();
        }

        /// <summary>
        /// The size is read from the zone, so it is 72 by 36 once InitializeZone has run.
        /// </summary>
        public override SizeF GetSize()
        {
            return new SizeF(Zone.Width, Zone.Height);
        }

        protected override void InitializeZone(bool DoConfigure)
        {
            this.Zone.Width = 72f;
            this.Zone.Height = 36f;
        }

        protected override void DrawPlan(IGraphics2D drawer)
        {
            drawer.DrawRectangle(0, 0, this.Zone.Width, this.Zone.Height);
            drawer.DrawText(this.Zone.Width / 2.0f, Zone.Height / 2.0f, "Deprecated System", false, TextAlign.Center, TextAlign.Center);
        }

        void IRows.MoveLeft()
        {
        }

        void IRows.MoveRight()
        {
        }
    }
}
