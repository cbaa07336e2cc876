/*
 * Quotes and draws a one-piece cover, 2 by 2 in section, spanning the carriage width.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    public class FullCarriageCover : Product
    {
        public bool FloorLatchSafety { get; set; }
        public double Width { get; set; }

        public override void Calculate(Quote quote)
        {
            // The quoted length is Width plus 0.25, so a width of 36 quotes 36.25.
            var width = Width + 0.25;

            quote.AddProduct(1, FloorLatchSafety ? "SSP.425.{0:0000_8TH}.BP" : "SSP.425.{0:0000_8TH}", width);
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.DrawCube(0, -2, 0, Width, 2, 2);

        }
    }
}
