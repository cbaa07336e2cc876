/*
 * Quotes floor locking pins as an option, one per master as counted by ElectricalSystemCommand,
 * included only when the floor locking pin flag is set.
 */
using Tortatia.Electrical;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Electrical
{
    public class FloorLockingPin
    {
        public const string Label = "FLOORLOCKINGPIN";

        public static void Calculate(BOM quote, BaseSystem system)
        {
            quote.BeginQuote();
            global::MoDraw.Quote theQuote = quote.GetCurrentQuote();
            theQuote.BeginOption(ElectricalOpts.OptFloorLockingPin);
            theQuote.SetIncluded(HasOption(system));

            int count = ElectricalSystemCommand.GetMasterCount(system);
            // Systems with a wood front panel take the wood variant SKU; all others take the
            // standard one.
            string sku = system.HasWoodFrontPanel() ? "PLOFW.320.ELE" : "PLOF.320.ELE";
            theQuote.AddProduct(count, sku);

            theQuote.EndOption();
            quote.EndQuote();
        }

        private static bool HasOption(BaseSystem system)
        {
            return ElectricalOptionsCommand.GetElectricalOptions(system).FloorLockingPin;
        }
    }
}
