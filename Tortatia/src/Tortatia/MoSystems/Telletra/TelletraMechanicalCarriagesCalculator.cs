/*
 * Adds carriage-cover parts to the bill of materials for mechanical Telletra carriages after the
 * base extras. It also supplies the mechanical carriage and panel calculators for each carriage.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using static Tortatia.MoMoney.Material.MaterialEnum;
using static Tortatia.MoMoney.BOM;

namespace Tortatia.MoSystems.Telletra {
    public class TelletraMechanicalCarriagesCalculator : TelletraCarriagesCalculator {
        public override void CalculateCarriageExtra(BOM quote, Carriage carriage) {
            base.CalculateCarriageExtra(quote, carriage);
            TelletraSystem system = System();
            float width = carriage.GetCarriageWidth();
            // Mobile front covers come as two half-width pieces, doubled with Dual Access. For
            // example, a mobile carriage of width 96 with both options adds 2 + 2 of part 400,
            // each formatted from 48.
            if(system.FrontCarriageCover && carriage.IsMobile) {
                quote.AddProduct(2, Format("MC.240.400.{0:8TH}.01", width / 2), "", "", Normal);
                if(system.GeneralOption.DualAccess)
                    quote.AddProduct(2, Format("MC.240.400.{0:8TH}.01", width / 2), "", "", Normal);
            }
            // A rear cover is priced only without Dual Access, as one full-width part 401, for
            // mobile and fixed carriages alike.
            if(system.RearCarriageCover && carriage.IsMobile && !system.GeneralOption.DualAccess)
                quote.AddProduct(1, Format("MC.240.401.{0:8TH}.01", width), "", "", Normal);
            // A fixed carriage takes a single full-width part 401 in front, plus one more with
            // Dual Access.
            if(system.FrontCarriageCover && !carriage.IsMobile) {
                quote.AddProduct(1, Format("MC.240.401.{0:8TH}.01", width), "", "", Normal);
                if(system.GeneralOption.DualAccess)
                    quote.AddProduct(1, Format("MC.240.401.{0:8TH}.01", width), "", "", Normal);
            }
            if(system.RearCarriageCover && !carriage.IsMobile && !system.GeneralOption.DualAccess)
                quote.AddProduct(1, Format("MC.240.401.{0:8TH}.01", width), "", "", Normal);
        }

        public new static TelletraMechanicalCarriagesCalculator Create(TelletraSystem system) {
            return (TelletraMechanicalCarriagesCalculator) TelletraDecorator.CreateDecorator(new TelletraMechanicalCarriagesCalculator(), system);
        }

        /// <summary>
        /// Each call creates a new decorator over the given carriage.
        /// </summary>
        public override TelletraCarriageCalculator GetCarriageCalculator(Carriage carriage) {
            return TelletraMechanicalCarriageCalculator.Create(carriage);
        }

        public override TelletraPanelCalculator GetPanelCalculator(Carriage carriage) {
            return TelletraMechanicalPanelCalculator.Create(carriage);
        }
    }
}
