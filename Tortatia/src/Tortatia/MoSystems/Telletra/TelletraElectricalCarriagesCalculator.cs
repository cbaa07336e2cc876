/*
 * Builds the carriages calculator for electrical Telletra systems. Its only job here is to choose
 * the per-carriage calculators the base class uses, handing out the electrical carriage and panel
 * calculators.
 */
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra
{
	public class TelletraElectricalCarriagesCalculator : TelletraCarriagesCalculator
    {
		///////////////////////////////////////////////////////////////////////////////////
		// STATIC METHODS

		public static TelletraElectricalCarriagesCalculator Create(TelletraSystem anObject)
		{
			return (TelletraElectricalCarriagesCalculator)TelletraDecorator.CreateDecorator(new TelletraElectricalCarriagesCalculator(), anObject);
		}

		///////////////////////////////////////////////////////////////////////////////////
		// IMPLEMENT ... TelletraCarriagesCalculator

		public override TelletraCarriageCalculator GetCarriageCalculator(Carriage Carriage)
		{
			// A new decorator is created on every call, and nothing is cached per carriage.
			return TelletraElectricalCarriageCalculator.Create(Carriage);
		}

		public override TelletraPanelCalculator GetPanelCalculator(Carriage Carriage)
		{
			return TelletraElectricalPanelCalculator.Create(Carriage);
		}
	}
}
