/*
 * Adds the BOM lines for an electrical Telletra carriage's front and back panels. The public
 * Calculate runs the private overload for each panel in turn, and a panel without a panel is
 * skipped. Otherwise a SafeAisle panel, built from the carriage's system and electrical options,
 * prices the panel itself. The carriage's shelving then adds its panel extra for that panel's
 * shelving height.
 */
using Tortatia.MoMoney;
using Tortatia.MoSystems.SafeAisle;
using Tortatia.MoSystems.Electrical;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra
{
	public class TelletraElectricalPanelCalculator : TelletraPanelCalculator
    {
		///////////////////////////////////////////////////////////////////////////////////
		// IMPLEMENT ... TelletraPanelCalculator

		public override void Calculate(BOM BOM)
		{
			var carriage = Carriage();
			Calculate(BOM, carriage, carriage.FrontPanel);
			Calculate(BOM, carriage, carriage.BackPanel);
		}

		private void Calculate(BOM quote, Carriage carriage, FrontRearPanel panel)
		{
			if (!panel.HasPanel())
			{
				return;
			}

			// Panel part
			CreateSafeAislePanel(carriage, panel).Calculate(quote);

			// Shelving part
			CalculateShelvingExtra(quote, panel);
		}

		///////////////////////////////////////////////////////////////////////////////////
		// STATIC METHODS

		private static SafeAislePanel CreateSafeAislePanel(Carriage carriage, FrontRearPanel panel)
		{
			var system = carriage.System;

			// Hinged is the only value taken from the electrical options, and Textured is set to
			// false for every panel built here.
			var options = ElectricalOptionsCommand.GetElectricalOptions(system);

			// done
			return new SafeAislePanel
			{
				NewCarriage = system.NewCarriage(),
				Mobile = panel.IsMobile(),
				Master = panel.IsMaster(),
				Hinged = options.HingedPanel,
				Textured = false,
				HasWood = panel.HasWoodPanel(),
				Width = panel.GetWidth(),
				Height = panel.Height,
				Depth = panel.Depth,
				Color = system.GetPanelColor(),
			};
		}

		private static void CalculateShelvingExtra (BOM quote, FrontRearPanel panel)
		{
			// The shelving is reached through the panel's own carriage, not through the carriage
			// passed to Calculate.
			panel.GetCarriage().Shelving().CalculatePanelExtra(quote, panel.GetShelvingHeight());
		}

		public static TelletraElectricalPanelCalculator Create(Carriage anObject)
		{
			return (TelletraElectricalPanelCalculator)CarriageDecorator.CreateDecorator(new TelletraElectricalPanelCalculator(), anObject);
		}
	}
}
