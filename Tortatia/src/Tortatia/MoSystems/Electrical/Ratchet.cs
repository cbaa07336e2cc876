/*
 * Adds the ratchet option to a quote and draws a ratchet callout on the front panel elevations of
 * mobile carriages. The quote gets one ratchet product per electric unit. When the system has any
 * mobile carriage it gets one more product, chosen by the hinged panel option.
 */
using Foundation.Canvas;
using Tortatia.Electrical;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using MoDraw;
using DocumentText = Foundation.Globalization;

using FoundationColor = System.Drawing.Color;


namespace Tortatia.MoSystems.Electrical
{
	public class Ratchet
	{
		public const string LABEL = "RATCHET";

		#region BOM

		public static void Calculate(BOM BOM, BaseSystem system)
		{
			BOM.BeginQuote();
			Quote quote = BOM.GetCurrentQuote();

			quote.BeginOption(ElectricalOpts.OptRatchet);
			quote.SetIncluded(HasOption(system));

			int nbRatchets = ElectricalSystemCommand.GetElectricUnitCount(system);
			quote.AddProduct(nbRatchets, "ERCHTM.MRN.01");
			if (system.GetAllMobileCarriages().Count > 0)
			{
				if (HasHingedOption(system))
					quote.AddProduct(1, "ERCHTH.HP"); // Assemblé avec charnière pour porte ouvrante.
				else
					quote.AddProduct(1, "ERCHTH"); // Simple, pour roues de la porte dans un demi-lit.
			}


			quote.EndOption();
			BOM.EndQuote();
		}

		#endregion

		#region Drawing

		public static void DrawElevationFrontPanel(IGraphics2D drawer, float x, float y, FrontRearPanel panel,
		                                           Carriage carriage)
		{
			if (!HasOption(carriage.System))
				return;
			if (!carriage.IsMobile)
				return;

			// #237 Le ratchet doit être attaché sur le panel.
			DrawRatchet(drawer, x + panel.GetWidth() - 4, y + 2.125F);

		}

		

		private static void DrawRatchet(IGraphics2D drawer, float x, float y)
		{
			string text = DocumentText.GetDocumentText(LABEL);

			// Draws a circle of diameter 2 centred on the point, with the callout anchored at its
			// left edge.
			drawer.DrawEllipse(x - 1, y - 1, 2, 2);
			DrawingHelper.DrawCircledComment(drawer, x - 1, y, -5F, 0, text);
		}

		#endregion

		#region Utils

		private static bool HasOption(BaseSystem system)
		{
			return ElectricalOptionsCommand.GetElectricalOptions(system).Ratchet;
		}

		private static bool HasHingedOption(BaseSystem system)
		{
			return ElectricalOptionsCommand.GetElectricalOptions(system).HingedPanel;
		}

		#endregion
	}
}
