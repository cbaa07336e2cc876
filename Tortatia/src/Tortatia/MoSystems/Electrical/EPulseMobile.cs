/*
 * Adds EPULSE.MOBILE, one per master, in its own quote only when the mobile flag in the electrical
 * options is set. Unlike EPulse it uses no option wrapper, so nothing at all is quoted when the
 * flag is off.
 */
using Tortatia.Electrical;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Electrical
{
    public class EPulseMobile
    {
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            if (!HasEPulseMobile(system))
                return;

            BOM.BeginQuote();
            global::MoDraw.Quote quote = BOM.GetCurrentQuote();
            int masterCount = ElectricalSystemCommand.GetMasterCount(system);
            quote.AddProduct(masterCount, "EPULSE.MOBILE");
            BOM.EndQuote();
        }

        static bool HasEPulseMobile (BaseSystem system)
        {
            return ElectricalOptionsCommand.GetElectricalOptions(system).EPulseMobile;
        }
    }
}
