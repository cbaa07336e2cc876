/*
 * Prices and draws the power track option. Calculate adds master and secondary track products,
 * with counts taken from ElectricalSystemCommand, and DrawRail draws a filled bar across the full
 * system width with a label in each aisle. The bar's position and depth both come from the
 * system's first rail, and both are 0 when there is no rail.
 */
using Foundation.Canvas;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using DocumentText = Foundation.Globalization;

using FoundationColor = System.Drawing.Color;


namespace Tortatia.MoSystems.Electrical
{
	public class PowerTrack
	{
		public const string LABEL = "POWERTRACK";

		#region BOM

		public static void Calculate(BOM BOM, BaseSystem system)
		{
			if (!HasOption(system))
				return;

			BOM.SetLabels("ELECTRICAL", LABEL);
			BOM.AddProduct(ElectricalSystemCommand.GetMasterCount(system), "EPWTMASTER", "", "", Material.MaterialEnum.Normal);

			BOM.SetLabels("ELECTRICAL", LABEL);
			BOM.AddProduct(ElectricalSystemCommand.GetSecondaryCount(system), "EPWTSEC", "", "", Material.MaterialEnum.Normal);
		}

		#endregion

		#region Drawing

		public static void DrawRail(IGraphics2D G, GenericSystem system)
		{
			if (!HasOption(system))
				return;

			float powerPos = GetPowerTrackPosition(system);
			float powerDepth = GetPowerTrackDepth(system);

			G.DrawRectangle(0d, powerPos, system.Width, powerDepth, FoundationColor.Black, FoundationColor.Black);

			G.Save();
			// The text height is scaled inside Save/Restore so the smaller labels do not carry
			// into later drawing; each label sits 2 past its aisle's X and 10 past the bar
			// position in Y.
			G.TextHeight *= 0.8F;
			foreach (Row aisle in system.GetAllAisles())
			{
				G.DrawText(aisle.Zone.X + 2, powerPos + 10, DocumentText.GetDocumentText(LABEL), true,
				           TextAlign.Left, TextAlign.Top);
			}
			G.Restore();
		}

		public static float GetPowerTrackDepth(GenericSystem system)
		{
			Rail rail = system.Rails.First;
			if (rail == null)
				return 0;
			return rail.GetPosB(true) - rail.Position;
		}

		public static float GetPowerTrackPosition(GenericSystem system)
		{
			Rail rail = system.Rails.First;
			if (rail == null)
				return 0;
			return system.Y + rail.Position;
		}

		public static bool HasOption(BaseSystem system)
		{
			return ElectricalOptionsCommand.GetElectricalOptions(system).PowerTrack;
		}

		#endregion
	}
}
