/*
 * Adds a named product and its quantity straight to the quote during calculation. The Create
 * helpers build instances, and the one-argument form uses a quantity of one.
 */
namespace MoDraw
{
    public class CustomProduct : Product
    {
        public double Quantity { get; set; }
        public string Product { get; set; }

        public static CustomProduct Create(string product)
        {
            return new CustomProduct { Quantity = 1, Product = product };
        }

        public static CustomProduct Create(double quantity, string product)
        {
            return new CustomProduct { Quantity = quantity, Product = product };
        }

        public override void Calculate(Quote quote)
        {
            quote.AddProduct(Quantity, Product);
        }
    }
}
