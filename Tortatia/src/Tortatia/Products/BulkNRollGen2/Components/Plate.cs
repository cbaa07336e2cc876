/*
 * Reuses the GreenRak2 plate and overrides only the label. The same 5 by 1.188 image is centred on
 * the plate width at height 8.174, both in the front drawing and as a 3D label. Width comes from
 * the base class.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.Products.GreenRak2.Components;

namespace Tortatia.Products.BulkNRollGen2.Components
{
    public class Plate: GreenRak2.Components.Plate
    {
        const double LabelWidth = 5.0f;
        const double LabelHeight = 1.188;
        protected override void DrawFrontLabel(IDrawer drawer)
        {
            drawer.Save();

            // Subtracting half the label width from half the plate width centres the label; for
            // example, Width 20 gives x = 7.5.
            drawer.Translate(Width / 2f - (LabelWidth / 2f), 8.174);

            drawer.DrawImage(TortatiaResources.C38_720_001, LabelWidth, LabelHeight);

            drawer.Restore();
        }
        protected override void RenderLabel(IDrawer3D drawer)
        {
            drawer.Save();
            // The -0.075 offset puts the label just off the plate face. The 90-degree origin
            // rotation stands the label up so it lies on the face.
            drawer.SetOrigin(Width / 2f - (LabelWidth / 2f), -.075, 8.174, 90, 0, 0);
            drawer.DrawLabel(TortatiaResources.C38_720_001, LabelWidth, LabelHeight);

            drawer.Restore();
        }
    }
}
