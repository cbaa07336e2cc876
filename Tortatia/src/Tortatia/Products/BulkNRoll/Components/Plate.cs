/*
 * Bulk N Roll plate that replaces the GreenRak2 plate label with a single image. The image sits at
 * a height of 8.174 and is centered across the plate's width, in both the 2D front drawing and the
 * 3D render.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.GreenRak2.Components;
using Tortatia.Products.Shared;

namespace Tortatia.Products.BulkNRoll.Components
{
    public class Plate : GreenRak2.Components.Plate
    {
        private const double LabelWidth = 5.000;
        private const double LabelHeight = 1.188;

        protected override void DrawFrontLabel(IDrawer drawer)
        {
            drawer.Save();
            // Centers the label: with a Width of 10 it starts at 10/2 - 5/2 = 2.5.
            drawer.Translate(Width / 2 - LabelWidth / 2, 8.174);
            drawer.DrawImage(TortatiaResources.C38_720_001, LabelWidth, LabelHeight);
            drawer.Restore();
        }

        protected override void RenderLabel(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(Width / 2 - LabelWidth / 2, -0.075, 8.174, 90, 0, 0);
            drawer.DrawLabel(TortatiaResources.C38_720_001, LabelWidth, LabelHeight);
            drawer.Restore();
        }
    }
}
