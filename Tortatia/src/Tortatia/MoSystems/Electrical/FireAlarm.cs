/*
 * Adds the alarm interface as a quote option, one EALARMINT per electrical module, with the option
 * included only when the alarm interface flag is set in the electrical options.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using MoDraw;
using Tortatia.Electrical;

namespace Tortatia.MoSystems.Electrical
{
    public class FireAlarm
    {
        public const string LABEL = "ALARMINTERFACE";
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            BOM.BeginQuote();
            global::MoDraw.Quote quote = BOM.GetCurrentQuote();
            quote.BeginOption(ElectricalOpts.OptAlaramInterface);
            quote.SetIncluded(ElectricalOptionsCommand.GetElectricalOptions(system).AlarmInterface);
            int moduleCount = ElectricalModuleCommand.GetModulesCount(system);
            quote.AddProduct(moduleCount, "EALARMINT");
            quote.EndOption();
            BOM.EndQuote();
        }
    }
}
