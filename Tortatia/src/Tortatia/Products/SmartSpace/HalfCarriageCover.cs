/*
 * Quotes and draws a cover split into two equal pieces on either side of a central column, each
 * (Width - ColumnWidth) / 2 long.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    public class HalfCarriageCover : Product
    {
        public double ColumnWidth { get; set; }
        public double Width { get; set; }

        public override void Calculate(Quote quote)
        {
            var width = (Width - ColumnWidth) / 2;

            quote.AddProduct(1, "SSP.423.{0:0000_8TH}", width);
            quote.AddProduct(1, "SSP.424.{0:0000_8TH}", width);
        }

        public override void Render(IDrawer3D drawer)
        {
            var width = (Width - ColumnWidth) / 2;

            drawer.Save();

            drawer.Translate(0, -2, 0);
            drawer.DrawCube(0, 0, 0, width, 2, 2);

            // The second piece starts after the first piece plus the column gap: Width 36 and
            // ColumnWidth 6 give pieces at 0–15 and 21–36.
            drawer.Translate(width + ColumnWidth, 0, 0);
            drawer.DrawCube(0, 0, 0, width, 2, 2);

            drawer.Restore();
        }
    }
}
