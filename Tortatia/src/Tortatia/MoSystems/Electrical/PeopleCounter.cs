/*
 * Adds the people counter option to a quote, with its products supplied by an EntryDetector built
 * from a mobile system, and draws the counter on a side panel elevation when the option is set.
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
	public class PeopleCounter
	{
		public const string LABEL = "PEOPLECOUNTER";

		#region BOM

		public static void Calculate(BOM BOM, BaseSystem system)
		{
			BOM.BeginQuote();
			Quote quote = BOM.GetCurrentQuote();

			quote.BeginOption(Tortatia.Electrical.ElectricalOpts.OptPeopleCounter);
			quote.SetIncluded(HasOption(system));

			EntryDetector treeBeam = EntryDetector.Create(system.CreateMobileSystem());
			treeBeam.Calculate(quote);

			quote.EndOption();
			BOM.EndQuote();
		}

		#endregion

		#region Drawing

		public static void DrawElevationSidePanel(IGraphics2D G, float x, float y, FrontRearPanel panel)
		{
			if (!HasOption(panel.GetCarriage().System))
				return;

			// The square is inset 0.25, is the panel depth less 0.5 wide, and is centred on the
			// translated Y; for example, depth 12 gives an 11.5 square from 0.25 to 11.75, with
			// dots at 0.5, 0.9, 11.1 and 11.5.
			float panelWidth = panel.Depth - 0.5f;
			G.Save();
			G.TranslateRotate(x, y + 39, 0);
			G.DrawRectangle(0.25f, -panelWidth/2, panelWidth, panelWidth);
			G.DrawCircle(0.5f, 0, 0.12f, FoundationColor.Black, FoundationColor.Black);
			G.DrawCircle(0.9f, 0, 0.12f, FoundationColor.Black, FoundationColor.Black);
			G.DrawCircle(panel.Depth - 0.5f, 0, 0.12f, FoundationColor.Black, FoundationColor.Black);
			G.DrawCircle(panel.Depth - 0.9f, 0, 0.12f, FoundationColor.Black, FoundationColor.Black);

			DrawingHelper.DrawCircledComment(G, 0, 0, -4, 0, DocumentText.GetDocumentText("PEOPLE COUNTER"));


			G.Restore();
		}

		#endregion

		#region Utils

		private static bool HasOption(BaseSystem system)
		{
			return ElectricalOptionsCommand.GetElectricalOptions(system).PeopleCounter;
		}

		#endregion
	}
}
