using MoDraw;

namespace Tortatia.Products.SafeRAK2 {
    public class FestoonSaddleEnder : Product {
        public override void Calculate(Quote quote) {
            // Unconditional: every call passes the same two arguments, whatever the quote
            // contains.
            quote.AddProduct(1, "D36.816.001");
        }
    }
}
