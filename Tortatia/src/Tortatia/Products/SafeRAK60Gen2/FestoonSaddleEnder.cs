/*
 * Calculating a quote adds one unit of a fixed part, ignoring everything else on it.
 */
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2
{
    public class FestoonSaddleEnder : Product
    {
        public override void Calculate(Quote quote)
        {         
            quote.AddProduct(1, "D36.816.001");
        }
    }
}
