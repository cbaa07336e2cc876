/*
 * Quotes the LED guard as an option, included according to HasOption, with the products themselves
 * added by Tortatia.Electrical.LEDGuard built from the system's mobile form.
 */
using Tortatia.Electrical;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.MoSystems.Telletra;

namespace Tortatia.MoSystems.Electrical
{
    public class LEDGuard
    {
        public const string LABEL = "LEDGUARD";
        public static void Calculate(BOM BOM, BaseSystem system)
        {
            BOM.BeginQuote();

            global::MoDraw.Quote quote = BOM.GetCurrentQuote();
            quote.BeginOption(ElectricalOpts.OptLedGuardSafety);
            quote.SetIncluded(HasOption(system));

            Tortatia.Electrical.LEDGuard ledGuard = Tortatia.Electrical.LEDGuard.Create(system.CreateMobileSystem());
            ledGuard.Calculate(quote);
            quote.EndOption();

            BOM.EndQuote();
        }

        public static bool HasOption(BaseSystem system)
        {
            // Telletra mechanical systems never offer LED guard, whatever the options say.
            if (system is TelletraMechanicalSystem)
                return false;

            // When no electrical options are returned, the option counts as off.
            return ElectricalOptionsCommand.GetElectricalOptions(system)?.LEDGuard ?? false;
        }
    }
}
