/*
 * LED strip of a given Length, drawn as a thin yellow bar along Y. Calculate adds one starter, one
 * ender, enough adder pieces to cover the length in between, and a protection quantity
 * proportional to the length.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Electrical
{
    public class LEDStrip : Product
    {
        public double Length { get; set; }

        public static LEDStrip Create(double length)
        {
            return new LEDStrip()
            {
                Length = length
            };
        }
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);

            drawer.SetColor(Color.Yellow);
            // The bar is 0.5 wide and 2 high, with its length running along the second axis.
            drawer.DrawCube(0, 0, 0, 0.5, Length, 2d);

            drawer.Restore();
        }
        public override void Calculate(Quote quote)
        {
            CalculateLEDStrip(quote);
            CalculateLEDProtection(quote);
        }

        private void CalculateLEDStrip(Quote quote)
        {
            CalculateLEDStripStarter(quote);
            CalculateLEDStripEnder(quote);
            CalculateLEDStripAdders(quote);
        }
        private void CalculateLEDStripStarter(Quote quote)
        {
            quote.AddProduct(1d, "D33.360.022");
        }
        private void CalculateLEDStripEnder(Quote quote)
        {
            quote.AddProduct(1d, "D33.360.021");
        }
        private void CalculateLEDStripAdders(Quote quote)
        {
            // Truncates Length, takes off 36, clamps at zero and rounds down to a multiple of 6;
            // for example 80 becomes 44 and then 42.
            int length = (int)Length - 18 - 18;
            if (length < 0) length = 0;

            length = (length / 6) * 6;

            // These values stand when the switch picks no case change, including length 6, where
            // both counts stay 0.
            int quantityOf18 = length / 18;
            int quantityOf6 = 0;

            // The short adder is 12 long: remainder 12 takes one, and remainder 6 trades one 18
            // for two (42 gives 1 x 18 and 2 x 12); a usable 6 has no 18 to trade and takes none.
            switch (length % 18)
            {
                case 0:
                    quantityOf18 = length / 18;
                    quantityOf6 = 0;
                    break;
                case 6:
                    if (length < 18) break;
                    quantityOf18 = (length / 18) - 1;
                    quantityOf6 = 2;
                    break;
                case 12:
                    quantityOf18 = length / 18;
                    quantityOf6 = 1;
                    break;
            }

            // Both items are always added, even with a quantity of 0.
            quote.AddProduct(quantityOf18, "D33.360.012");
            quote.AddProduct(quantityOf6, "D33.360.011");
        }
        private void CalculateLEDProtection(Quote quote)
        {
            // The quantity is left fractional: 139.5 gives 2 and 100 gives about 1.43.
            var quantity = Length / 69.75d;
            quote.AddProduct(quantity, "D33.303.001");
        }
    }
}
