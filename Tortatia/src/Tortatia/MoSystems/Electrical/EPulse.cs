/*
 * Adds the EPULSE20 license product as a quote option whose included flag follows whether the
 * electrical options carry a positive license count. The quote and the option are opened and
 * closed in nested order around the single product.
 */
using Tortatia.Electrical;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Electrical
{
    public class EPulse
    {
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            BOM.BeginQuote();
            global::MoDraw.Quote quote = BOM.GetCurrentQuote();
            quote.BeginOption(ElectricalOpts.OptEPulse);
            quote.SetIncluded(HasEPulse(system));
            int totalLicenses = EPulseLicenseCount(system);
            
            // The quantity is floored at 1, so a license count of 0 still lists one license while
            // the option is marked not included.
            quote.AddProduct(System.Math.Max(1, totalLicenses), "EPULSE20");
            quote.EndOption();
            BOM.EndQuote();
        }
        
        static bool HasEPulse (BaseSystem system)
        {
            return ElectricalOptionsCommand.GetElectricalOptions(system).EPulseLicenseCount > 0;
        }
        
        static int EPulseLicenseCount (BaseSystem system)
        {
            return ElectricalOptionsCommand.GetElectricalOptions (system)?.EPulseLicenseCount ?? 0;
        }
    }
}
