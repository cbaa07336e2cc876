/*
 * Quotes the mechanical drive for a carriage end. HasBackToBack is the negation of HasFullDepth,
 * so exactly one of the four cases adds a part. Full-depth parts are formatted by Width, and
 * back-to-back parts have fixed numbers.
 */
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    public class MechanicalMechanism : Product
    {
        public bool HasFullDepth { get; set; }
        public bool HasWoodPanel { get; set; }
        public double Width { get; set; }
        private bool HasBackToBack { get { return !HasFullDepth; } }

        public override void Calculate(Quote quote)
        {
            if (HasFullDepth && !HasWoodPanel)
                quote.AddProduct(1, "00.620.183.{0:00}", Width);
            if (HasFullDepth && HasWoodPanel)
                quote.AddProduct(1, "00.620.184.{0:00}", Width);
            if (HasBackToBack && !HasWoodPanel)
                quote.AddProduct(1, "00.620.182.01");
            if (HasBackToBack && HasWoodPanel)
                quote.AddProduct(1, "00.620.182.02");
        }
    }
}
