/*
 * Prices and draws the rod of one section: its part length is the full length less 10 with a motor
 * and less 8.25 without, e.g. 120 gives 110.000 or 111.750.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoDraw;
using Tortatia.Utilities;

namespace Tortatia.Products.SafeRAK2
{
    public class Rod : global::MoDraw.Product
    {
        public Section Section { get; set; }

        public override void Calculate(Quote quote)
        {
            quote.Paint("", () =>
            {
                if (Section.HasMotor)
                    quote.AddProduct(1, "SR32.450.{0:000.000}", Section.FullLength - 10);
                else 
                    quote.AddProduct(1, "SR32.450.{0:000.000}", Section.FullLength - 8.25);
            });
        }

        public static Rod Create(Section section) => new Rod { Section = section };

        public override void Draw(IDrawer drawer)
        {
            // A strip 1 wide at Section.Width - 6 spanning Section.Length; Render gives it a
            // height of 1 at 2.5.
            drawer.DrawRectangle(Section.Width - 6, 0, 1, Section.Length);
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.DrawCube(Section.Width - 6, 0, 2.5, 1, Section.Length, 1);
        }
    }
}
