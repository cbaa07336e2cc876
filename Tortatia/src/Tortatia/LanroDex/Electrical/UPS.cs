/*
 * Adds the UPS option to the bill of materials as its own quote, marked included from the
 * electrical options, with one product per master and a reference chosen by amperage.
 */
using Tortatia.Electrical;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Electrical
{

    public class UPS
    {

        public const string LABEL = "UPS";

        public static void Calculate(BOM BOM, BaseSystem system)
        {
            // BeginQuote and BeginOption are each closed below, in reverse order.
            BOM.BeginQuote();

            var quote = BOM.GetCurrentQuote();
            quote.BeginOption(ElectricalOpts.OptUPS);
            quote.SetIncluded(ElectricalOptionsCommand.GetElectricalOptions(system).UPS);

            int masterCount = ElectricalSystemCommand.GetMasterCount(system);
            // 15 amps selects the first reference; any other amperage selects the second.
            string reference = ElectricalSystemCommand.GetAmperage(system) == 15 ? "D36.620.003" : "D36.620.004";

            quote.AddProduct(masterCount, reference);
            quote.EndOption();

            BOM.EndQuote();
        }
    }
}
