/*
 * Adds one paint line to a BOM, choosing the ADA format when asked, or when the given code
 * contains "ADA" (case-sensitive), and filling the length into the format's placeholder.
 */
using Tortatia.MoMoney;

namespace Tortatia.Products.Shared
{
    public class AntiSlipPaintCalculator
    {
        public const string Product = "TEXTPAINT";

        public static void Calculate(BOM quote, string code, float length)
        {
            Calculate(quote, length, code.Contains("ADA"));
        }

        public static void Calculate(BOM quote, float length, bool hasAda)
        {
            quote.AddProduct(1, BOM.Format(GetFormat(hasAda), length));
        }

        public static string GetFormat(bool hasAda)
        {
            if (!hasAda)
            {
                return "TEXTPAINT/{0:#}";
            }

            return "TEXTPAINTADA/{0:#}";
        }
    }
}
