/*
 * Formats a composite string with ProductFormatProvider, so every placeholder uses the product
 * format codes.
 */
namespace Tortatia.MoDesigner.Helpers
{
    public static class ProductHelper
    {
        public static string Format(string format, params object[] args)
        {
            return string.Format(new ProductFormatProvider(), format, args);
        }
    }
}
