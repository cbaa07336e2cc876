/*
 * Adds a single fixed part to any quote it calculates.
 */
using MoDraw;
namespace Tortatia.Products.SafeRAK
{
    public class FestoonSaddleEnder : Product
    {
        public override void Calculate(Quote quote)
        {
            // Quantity is always one; other quote contents are not read.
            quote.AddProduct(1, "D36.816.001");
        }
    }
}
