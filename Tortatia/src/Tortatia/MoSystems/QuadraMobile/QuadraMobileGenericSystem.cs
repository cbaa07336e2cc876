/*
 * QuadraMobile system kept only for display. It builds no sub-objects and adds nothing to a quote.
 * Rail, elevation, front and 3D drawing are empty, and its elevation utility has no contexts. The
 * plan view is the only drawing, showing the zone with a notice that the product is unavailable.
 */
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.QuadraMobile
{
    public class QuadraMobileGenericSystem : GenericSystem
    {
        public QuadraMobileGenericSystem()
        {
            ElevationUtility = new EmptyElevationUtility();
        }

        public override void BuildSubObjects()
        {
            SubObjects.Clear();
        }

        public override void Calculate(BOM quote)
        {
        }

        /// <summary>
        /// Draws the zone as a white rectangle with a black border. After moving to the zone's
        /// center, it writes the notice in translucent red, rotated 30 degrees. Save and Restore
        /// keep the translations, rotation and text settings from leaking into later drawing.
        /// </summary>
        protected override void DrawPlan(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.TextHeight = 8f;
            drawer.IsTextRotated = true;
            drawer.SetTextColor(Color.FromArgb(200, Color.Red));
            drawer.Translate(Zone.X, Zone.Y);
            drawer.DrawRectangle(0, 0, Zone.Width, Zone.Height, Color.Black, Color.White);
            drawer.Translate(Zone.Width/2, Zone.Height/2);
            drawer.Rotate(30);
            drawer.DrawText(0, 0, "The QuadraMobile product\nis no more available in MoDraw", true);
            drawer.Restore();
        }

        public override void DrawRail(IGraphics2D drawer)
        {
        }

        public override void DrawElevationFull(IGraphics2D drawer)
        {
        }

        public override void DrawFront(IGraphics2D drawer)
        {
        }

        public override void Render(IDrawer3D drawer)
        {
        }
    }
}
