/*
 * Template for a quote line. Its condition, quantity, color and product text are script
 * expressions, and the product text holds {expression:format} placeholders. By default the line is
 * included once.
 */
namespace Tortatia.MoDesigner.Products
{
    public class QuoteLineRef
    {
        public QuoteLineRef()
        {
            Condition = "true";
            Quantity = "1";
        }

        public string Condition { get; set; }

        public string Quantity { get; set; }

        public string Product { get; set; }

        public string Color { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name ?? "";
        }
    }
}
