/*
 * Adds Count hardware packs to the bill of materials, and adds nothing when Count is zero or
 * below.
 */
using Tortatia.MoMoney;

namespace Tortatia.Products.WheelBase
{
    public class JunctionHW : global::MoDraw.Product
    {
        public int Count = 0;
        public override void Calculate(BOM quote)
        {
            if (Count > 0)
            {
                quote.AddProduct(Count, "PACK.MODCAR");
            }
        }
    }
}
