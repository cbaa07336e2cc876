/*
 * Prices and draws the rod along one section. The rod is 10 shorter than the section when the
 * section has a motor and 8.25 shorter otherwise, so a 120 section gives "110.000" or "111.750".
 * It is drawn 1 wide, 6 in from the section's width edge, along the section's length.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Utilities;
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Rod : Product
    {
        public Section Section { get; set; }

        public override void Calculate(Quote quote)
        {
            quote.Paint("", () =>
            {
                if (Section.HasMotor)
                {
                    quote.AddProduct(1.0, "SR32.450.{0:000.000}", Section.Length - 10.0);
                }
                else
                {
                    quote.AddProduct(1.0, "SR32.450.{0:000.000}", Section.Length - 8.25);
                }
            });
        }

        public static Rod Create(Section section)
        {
            return new Rod
            {
                Section = section
            };
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.DrawRectangle(Section.Width - 6.0, 0.0, 1.0, Section.Length);
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.DrawCube(Section.Width - 6.0, 0.0, 2.5, 1.0, Section.Length, 1.0);
        }
    }
}
