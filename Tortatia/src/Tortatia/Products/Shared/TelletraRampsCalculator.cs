/*
 * Adds ramp products for a Telletra system to a bill of materials, handling the front ramp option
 * and then the rear one. For each option the system must report a ramp. If it does, one ramp sized
 * to the rail length and coloured with the system ramp colour is added, plus anti-slip tape or
 * paint when chosen. Instances are built by the decorator factory around a system.
 */
using Tortatia.MoSystems.Telletra;

namespace Tortatia.Products.Shared
{
	public class TelletraRampsCalculator : TelletraDecorator
	{
		public void Calculate(MoMoney.BOM quote)
		{
			Calculate(quote, System().GeneralOption.RampOption);
			Calculate(quote, System().GeneralOption.RearRampOption);
		}

		public void Calculate(MoMoney.BOM quote, RampOption rampOption)
		{
			var system = System();
			var length = system.GetRailLength();

			// The ADA check is a substring match on the choice text, made before the ramp check.
			var standardAda = rampOption.Choice.Contains("ADA");
			if (!system.HasRamp(rampOption))
			{
				return;
			}

			// The product format comes from the ramp code, and the rail length is filled into it.
			var rampProductCode = MoMoney.BOM.Format(RampCalculator.GetRampFormat(GetRampCode(rampOption)), length);

			var color = system.GetRampColor();

			quote.AddProduct(1, rampProductCode, "RAMP", color, MoMoney.Material.MaterialEnum.Normal);

			if (rampOption.AntiSlipTape)
			{
				AntiSlipTapeCalculator.Calculate(quote, length, standardAda);
			}

			// Paint requires both the flag and a paintable choice, while tape requires only its
			// flag.
			if (rampOption.AntiSlipPaint && RampOption.IsPaintable(rampOption.Choice))
			{
				AntiSlipPaintCalculator.Calculate(quote, GetRampCode(rampOption), length);
			}
		}

		public static TelletraRampsCalculator Create(TelletraSystem anObject)
		{
			return (TelletraRampsCalculator)TelletraDecorator.CreateDecorator(new TelletraRampsCalculator(), anObject);
		}

		private static string GetRampCode(SystemOption rampOption)
		{
			// A blank or whitespace-only choice falls back to the code RAMP.
			if (rampOption.Choice.Trim() != "")
			{
				return rampOption.Choice;
			}

			return "RAMP";
		}
	}

}
