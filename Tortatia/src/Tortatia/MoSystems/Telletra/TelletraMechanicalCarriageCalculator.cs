using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra {
    /// <summary>
    /// Carriage calculator for mechanical Telletra systems; mobile carriages get carriage code "ME",
    /// fixed ones keep the base code.
    /// </summary>
    public class TelletraMechanicalCarriageCalculator : TelletraCarriageCalculator {
        public new static TelletraMechanicalCarriageCalculator Create(Carriage anObject) {
            return (TelletraMechanicalCarriageCalculator) CarriageDecorator.CreateDecorator(new TelletraMechanicalCarriageCalculator(), anObject);
        }

        protected override string GetCarriageCode() {
            return Carriage().IsMobile ? "ME" : base.GetCarriageCode();
        }
    }
}
