/*
 * Adds one electrical case per mobile carriage straight to the BOM under the ELECTRICAL and case
 * labels, choosing the case SKU by the LED guard option.
 */
using Foundation;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using MoDraw;
using Utils.Core;

namespace Tortatia.MoSystems.Electrical
{
    public class ElectricalCase
    {
        public const string LABEL = "ELECTRICALCASE";
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            ElectricalOptionsEx electricalOptions = ElectricalOptionsCommand.GetElectricalOptions(system);
            int carriageCount = system.GetAllMobileCarriages().Count;
            string sku = electricalOptions.LEDGuard ? "ECBV4SDLG03" : "ECBV4SDWD01";
            BOM.SetLabels(new string[] { "ELECTRICAL", LABEL });
            BOM.AddProduct(carriageCount, sku);

            // The battery fuse kit is a single item for the whole system and is added only when at
            // least one mobile carriage exists, while the case line above is added even with a
            // count of 0.
            if (carriageCount > 0)
            {
                BOM.AddProduct(1, "ECBV4.BATT.FUSES");
            }
        }
    }
}
