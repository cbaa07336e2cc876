/*
 * Adds lock key parts for a carriage that has a lock key and no electrical options: one for the
 * front panel, and one more for the back panel under dual access.
 */
using Tortatia.MoMoney;
using Tortatia.MoSystems.Electrical;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra
{
	public class TelletraLockKeyCalculator
	{
		public static void Calculate(BOM quote, Carriage carriage)
		{
			if (!carriage.HasLockKey)
			{
				return;
			}
			if (ElectricalOptionsCommand.HasElectricalOptions(carriage.System))
			{
				return;
			}

			Calculate(quote, carriage.SeperateLockKey, carriage.FrontPanel.HasWoodPanel());
			if (carriage.System.GeneralOption.DualAccess)
			{
				Calculate(quote, carriage.SeperateLockKey, carriage.BackPanel.HasWoodPanel());
			}
		}

		private static void Calculate(BOM quote, bool differentKeys, bool hasWood)
		{
			// The code gets D for separate keys and W for a wood panel, e.g. PLOFDW.320, or plain
			// PLOF.320 with neither.
			quote.AddProduct(1, "PLOF" + (differentKeys ? "D" : "") + (hasWood ? "W" : "") + ".320", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}
	}
}
