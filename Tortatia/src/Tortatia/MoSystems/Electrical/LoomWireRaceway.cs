/*
 * Adds one loom wire raceway per mobile carriage straight to the BOM when the option is set, sized
 * from the carriage length plus twice its highest shelving height.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.Utilities;

namespace Tortatia.MoSystems.Electrical
{
    public class LoomWireRaceway
    {
        public const string Label = "LOOMWIRERACEWAY";

        public static void Calculate(BOM quote, BaseSystem system)
        {
            if (!HasOption(system))
                return;

            foreach (Carriage mobileCarriage in system.GetAllMobileCarriages())
            {
                Calculate(quote, mobileCarriage);
            }
        }

        private static bool HasOption(BaseSystem system)
        {
            return ElectricalOptionsCommand.GetElectricalOptions(system).LoomWireRaceway;
        }

        private static void Calculate(BOM quote, Carriage carriage)
        {
            // For example, a 240-inch carriage with 90-inch shelving gives 240 + 180 = 420 inches,
            // or 35 feet. That value then goes to GetIncrementalValue with step 5 and is formatted
            // with three digits into the SKU.
            double length = Utility.Inches2Feet(carriage.GetCarriageLengthInches() + (carriage.GetHighestShelvingHeight() * 2f));
            length = Utility.GetIncrementalValue(length, 5.0);
            string sku = ProductsNET.ProductAPI.Format("B42.324.002/{0:000}", (float)length);
            quote.SetLabels(new string[] { "ELECTRICAL", Label });
            quote.AddProduct(1, sku);
        }
    }
}
