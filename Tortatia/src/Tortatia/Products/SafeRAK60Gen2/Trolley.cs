/*
 * Models one trolley of a SafeRAK60Gen2. It prices a single part whose number depends on the
 * trolley type, the motor flag and the seismic flag, and it draws two parallel bars in 2D and 3D,
 * plus a black motor block when HasMotor is set. Create sets only the Y position and width, so
 * type, motor and seismic keep their defaults of Starter, false and false until assigned. Both
 * drawing methods translate to Rectangle.Y inside Save and Restore, so the offset does not carry
 * over to later drawing.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2
{
    public class Trolley : Product
    {
        public enum TrolleyTypeEnum
        {
            Starter,
            Adder,
            Ender,
            Tandem
        }

        public TrolleyTypeEnum TrolleyType { get; set; }
        public double Width { get; set; }
        public bool HasMotor { get; set; }
        public bool Seismic { get; set; }

        public override void Calculate(Quote quote)
        {
            quote.Paint("", () =>
            {
                // The seismic branches use the same numbers as the non-seismic ones with an "A"
                // suffix. Only Starter and Adder change number with the motor; Ender and Tandem
                // use the same number either way. The {0:00.000} format writes the width with at
                // least two integer digits and three decimals, so 96.5 becomes "96.500" and 8.25
                // becomes "08.250".
                if (Seismic)
                {
                    if (HasMotor)
                    {
                        switch (TrolleyType)
                        {
                            case TrolleyTypeEnum.Starter: quote.AddProduct(1, "SR60.104.{0:00.000}A", Width); break;
                            case TrolleyTypeEnum.Adder: quote.AddProduct(1, "SR60.105.{0:00.000}A", Width); break;
                            case TrolleyTypeEnum.Ender: quote.AddProduct(1, "SR60.102.{0:00.000}A", Width); break;
                            case TrolleyTypeEnum.Tandem: quote.AddProduct(1, "SR60.103.{0:00.000}A", Width); break;
                        }
                    }
                    else
                    {
                        switch (TrolleyType)
                        {
                            case TrolleyTypeEnum.Starter: quote.AddProduct(1, "SR60.100.{0:00.000}A", Width); break;
                            case TrolleyTypeEnum.Adder: quote.AddProduct(1, "SR60.101.{0:00.000}A", Width); break;
                            case TrolleyTypeEnum.Ender: quote.AddProduct(1, "SR60.102.{0:00.000}A", Width); break;
                            case TrolleyTypeEnum.Tandem: quote.AddProduct(1, "SR60.103.{0:00.000}A", Width); break;
                        }
                    }
                }
                else
                {
                    if (HasMotor)
                    {
                        switch (TrolleyType)
                        {
                            case TrolleyTypeEnum.Starter: quote.AddProduct(1, "SR60.104.{0:00.000}", Width); break;
                            case TrolleyTypeEnum.Adder: quote.AddProduct(1, "SR60.105.{0:00.000}", Width); break;
                            case TrolleyTypeEnum.Ender: quote.AddProduct(1, "SR60.102.{0:00.000}", Width); break;
                            case TrolleyTypeEnum.Tandem: quote.AddProduct(1, "SR60.103.{0:00.000}", Width); break;
                        }
                    }
                    else
                    {
                        switch (TrolleyType)
                        {
                            case TrolleyTypeEnum.Starter: quote.AddProduct(1, "SR60.100.{0:00.000}", Width); break;
                            case TrolleyTypeEnum.Adder: quote.AddProduct(1, "SR60.101.{0:00.000}", Width); break;
                            case TrolleyTypeEnum.Ender: quote.AddProduct(1, "SR60.102.{0:00.000}", Width); break;
                            case TrolleyTypeEnum.Tandem: quote.AddProduct(1, "SR60.103.{0:00.000}", Width); break;
                        }
                    }
                }
            });
        }

        public static Trolley Create(double posY, double width)
        {
            return new Trolley()
            {
                Rectangle =
                {
                    Y = posY
                },
                Width = width
            };
        }

        /// <summary>
        /// The bars are 1.5 thick and inset 4.25 at each end, so Width - 8.5 long. For example, a
        /// width of 100 gives bars running from 4.25 to 95.75. The motor rectangle starts 8.25
        /// before the right end.
        /// </summary>
        public override void Draw(IDrawer drawer)
        {
            drawer.Save();

            drawer.Translate(0, Rectangle.Y);

            // The white fill and black outline are set inside the saved state, so Restore undoes
            // them along with the translation.
            drawer.SetBackColor(Color.White);
            drawer.SetColor(Color.Black);

            drawer.DrawFillRectangle(4.25, 1.5, Width - 8.5, 1.5);
            drawer.DrawFillRectangle(4.25, -3, Width - 8.5, 1.5);

            if (HasMotor)
            {
                drawer.SetBackColor(Color.Black);
                drawer.FillRectangle(Width - 8.25, 0, 5, 10);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Follows the same layout as Draw, but the bars are inset only 2.5 at each end, so Width -
        /// 5 long, and have a fixed depth of 9.7575.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0, Rectangle.Y, 0);
            drawer.DrawCube(2.5, 1, 0, Width - 5, 1.5, 9.7575f);
            drawer.DrawCube(2.5, -2, 0, Width - 5, 1.5, 9.7575f);

            if (HasMotor)
            {
                // The inner Save and Restore limit the black color to the motor cube.
                drawer.Save(); // Motor
                {
                    drawer.SetColor(Color.Black);
                    drawer.DrawCube(Width - 8.25, 0, 0, 5, 10, 5);
                }
                drawer.Restore();
            }

            drawer.Restore();
        }
    }

}
