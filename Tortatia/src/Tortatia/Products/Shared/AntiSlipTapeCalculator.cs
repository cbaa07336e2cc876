/*
 * Adds anti-slip tape to a BOM: quantity 2 with ADA, else 1, with the length first passed through
 * MathService.Ceiling.
 */
using Tortatia.MoMoney;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    public class AntiSlipTapeCalculator
    {
        public static void Calculate(BOM quote, float length, bool hasAda)
        {
            var quantity = hasAda ? 2 : 1;
            var roundedLength = MathService.Ceiling(length);
            quote.AddProduct(quantity, BOM.Format("00.601.441/{0:#}", roundedLength));
        }
    }
}
