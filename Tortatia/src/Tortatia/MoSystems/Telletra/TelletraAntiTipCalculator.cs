/*
 * Adds anti-tip parts at no charge, counted from the system's anti-tip rails. A mobile carriage
 * gets two per rail, coded by carriage type. A fixed one gets one per rail, doubled at widths of
 * 20 or more, e.g. 3 rails give 6 at width 24 and 3 at width 18.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra
{
	public class TelletraAntiTipCalculator
	{
		public static void Calculate(BOM BOM, Carriage carriage)
		{
			TelletraSystem system = (TelletraSystem) carriage.System;
			int antiTipRailsCount = system.GetAntiTipRailsCount();
			if (carriage.IsMobile)
			{
				BOM.AddProduct(antiTipRailsCount * 2, system.NewCarriage() ? "00.601.098.01" : "00.601.097.01", "", "", Material.MaterialEnum.NoCharge);
				return;
			}
			int antiTipCount = (carriage.GetCarriageWidth() >= 20f) ? (antiTipRailsCount * 2) : antiTipRailsCount;
			BOM.AddProduct(antiTipCount, "00.601.515.01", "", "", Material.MaterialEnum.NoCharge);
		}
	}
}
