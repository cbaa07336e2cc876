/*
 * Supplies the Telletra carriage calculations for electrical systems by overriding the base
 * calculator's carriage code, new-carriage record and motors code. Each override branches on
 * whether the decorated carriage is mobile. Non-mobile carriages fall back to the base result, or
 * to zero for the motors code.
 */
using Tortatia.MoMoney;
using Tortatia.MoMoney.Products.Telletra;
using Tortatia.MoSystems.Electrical;
using Tortatia.Products.Shared;
using Carriage = Tortatia.Products.Shared.Carriage;

namespace Tortatia.MoSystems.Telletra
{
	public class TelletraElectricalCarriageCalculator : TelletraCarriageCalculator
    {
		///////////////////////////////////////////////////////////////////////////////////
		// STATIC METHODS

		public static TelletraElectricalCarriageCalculator Create(Carriage anObject)
		{
			return (TelletraElectricalCarriageCalculator)CarriageDecorator.CreateDecorator(new TelletraElectricalCarriageCalculator(), anObject);
		}

		///////////////////////////////////////////////////////////////////////////////////
		// IMPLEMENT ... TelletraCarriageCalculator

		protected override string GetCarriageCode()
		{
			return Carriage().IsMobile ? "EL" : base.GetCarriageCode();
		}

		public override NewCarriage CreateNewTelletraCarriage()
		{
			var newCarriage = base.CreateNewTelletraCarriage();

			if (Carriage().IsMobile)
			{
				if (Carriage().IsTandem)
				{
					// A tandem mobile carriage gets code MA and no ratchet or power-track values,
					// unlike the single mobile case below.
					newCarriage.Carriage = "MA";
				}
				else
				{
					newCarriage.Carriage = "E";
					// This cast requires the carriage's system to be a TelletraElectricalSystem,
					// and otherwise it throws.
					newCarriage.Ratchet = ((TelletraElectricalSystem)Carriage().System).ElectricalOptionsEx.Ratchet;
					newCarriage.PowerTrack = ((TelletraElectricalSystem)Carriage().System).ElectricalOptionsEx.PowerTrack;
				}
			}

			return newCarriage;
		}

		protected override int GetMotorsCode()
		{
			// A mobile carriage reports the electrical motor code plus one, so a motor code of 2
			// becomes 3.
			return Carriage().IsMobile ? ElectricalMotor.GetMotorsCode(Carriage()) + 1 : 0;
		}
	}
}
