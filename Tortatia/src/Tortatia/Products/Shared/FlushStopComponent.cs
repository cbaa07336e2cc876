/*
 * Adds flush stops to a quote in the given color: for a new carriage they are added under one part
 * number at normal charge, otherwise under another part number at no charge.
 */
using Tortatia.MoMoney;

namespace Tortatia.Products.Shared
{
    public class FlushStopComponent
    {
        public static void Calculate(BOM quote, int count, string color, bool newCarriage)
        {
            if (newCarriage)
            {
                quote.AddProduct(count, "00.601.379.04", "", color, Material.MaterialEnum.Normal);
            }
            else
            {
                quote.AddProduct(count, "00.601.379.01", "", color, Material.MaterialEnum.NoCharge);
            }
        }
    }
}
