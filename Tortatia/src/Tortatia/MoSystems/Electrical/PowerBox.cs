/*
 * Adds power box products to a bill of materials and draws the power box symbol and its callout on
 * the top view. Power boxes belong to master carriages, and each one's amperage comes from
 * ElectricalMotor, using the carriage length and the module's mobile row count. For drawing, the
 * highest amperage over all master carriages picks one image and one comment text for the whole
 * system. IsPowerLeft decides which corner the symbol and callout sit on. The images are loaded
 * into static fields on first draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;
using MoDraw;
using DocumentText = Foundation.Globalization;

using Point = Foundation.Canvas.Point;
using Rectangle = Foundation.Canvas.Rectangle;
using FoundationColor = System.Drawing.Color;


namespace Tortatia.MoSystems.Electrical
{
	public class PowerBox
	{
		public const string Label = "POWERBOX";
		private const string Comment15A = "DEDICATED POWER OUTLET\n120VAC, 60HZ, 15A";
		private const string Comment30A = "DEDICATED POWER OUTLET\n120VAC, 60HZ, 30A";

		private static Image Image15A;
		private static Image Image30A;

		#region BOM

		public static void Calculate(BOM quote, BaseSystem system)
		{
			ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(system);
			GenericCollection<ElectricalModuleDescription> modules =
				ElectricalModuleCommand.GetElectricalModules(system, options.MasterLeft);

			// Set once any master carriage adds a box, so the shared fuse product is added a
			// single time however many boxes there are.
			bool hasPowerBox = false;
			foreach (ElectricalModuleDescription module in modules)
			{
				foreach (Row row in module.GetMobiles())
				{
					foreach (Carriage carriage in row.Carriages)
					{
						if (!carriage.IsMaster)
							continue;

						int amperage = GetAmperage(module, carriage);
						string sku = "";
						if (options.LEDGuard)
						{
							// An amperage of exactly 15 gives the "15" segment and any other value
							// gives "30"; the LED guard option picks which SKU pattern is used.
							string side = amperage == 15 ? "15" : "30";
							sku = "EDSV4" + side + "SLGS3.0.15XX";
						}
						else
						{
							string side = amperage == 15 ? "15" : "30";
							sku = "EDSV4" + side + "SWDS20.15XX";
						}

						quote.SetLabels("ELECTRICAL", Label);
						quote.AddProduct(1, sku, "", "", Material.MaterialEnum.Normal);
						hasPowerBox = true;
					}
				}
			}

			if (hasPowerBox)
				quote.AddProduct(1, "EDSV.BATT.FUSES", "", "", Material.MaterialEnum.Normal);
		}

		#endregion

		#region Drawing

		public static void DrawComment(IGraphics2D drawer, BaseSystem system, Comment2D comment)
		{
			// Without electrical options the comment is hidden and deactivated, so it is neither
			// shown nor used.
			if (!ElectricalOptionsCommand.HasElectricalOptions(system))
			{
				comment.IsVisible = false;
				comment.IsActive = false;
				return;
			}

			List<Carriage> carriages = GetPowerBoxCarriages(system);
			// With no carriage to attach to, the comment's visibility and text are left as they
			// were.
			if (carriages.Count == 0)
				return;

			var ptPower = GetPosition(carriages[0], IsPowerLeft(system));
			if (IsPowerLeft(system))
			{
				// Only X moves to the carriage edge on the chosen side, and Y stays as GetPosition
				// gave it; the text goes 55 units out to that side, at Y minus 20.
				ptPower.X = carriages[0].Zone.X;

				comment.PtA.Create(ptPower.X, ptPower.Y);
				comment.PtB.Create(ptPower.X, ptPower.Y);
				comment.PtText.Create(ptPower.X - 55, ptPower.Y - 20);
			}
			else
			{
				ptPower.X = carriages[0].Zone.X + carriages[0].Zone.Width;

				comment.PtA.Create(ptPower.X, ptPower.Y);
				comment.PtB.Create(ptPower.X, ptPower.Y);
				comment.PtText.Create(ptPower.X + 55, ptPower.Y - 20);
			}

			comment.Text = GetComment(system);
			comment.IsVisible = true;
			comment.IsActive = true;

			comment.Draw(drawer);
		}

		public static void DrawTop(IGraphics2D drawer, BaseSystem system)
		{
			drawer.Save();
			drawer.SetForeGround(FoundationColor.Black, 1.1F);

			foreach (Carriage carriage in GetPowerBoxCarriages(system))
			{
				DrawPowerBox(drawer, carriage, GetAmperage(system), IsPowerLeft(system));
			}

			drawer.Restore();
		}

		/// <summary>
		/// Retourne le commentaire de la power box
		/// </summary>
		public static string GetComment(BaseSystem system)
		{
			// Any amperage other than 15, including 0 when there is no master carriage, gives the
			// 30 A text.
			if (GetAmperage(system) == 15)
				return Comment15A;
			return Comment30A;
		}

		/// <summary>
		/// retourne les carriere à laquelle on doit dessiner la power box.
		/// Cela dépend pas de la power track.
		/// </summary>
		public static List<Carriage> GetPowerBoxCarriages(BaseSystem system)
		{
			var carriages = new List<Carriage>();
			if (!ElectricalOptionsCommand.HasElectricalOptions(system))
				return carriages;

			bool isLeft = IsPowerLeft(system);
			foreach (ElectricalModuleDescription module in ElectricalModuleCommand.GetElectricalModules(system, isLeft))
			{
				// Only the first group row of each module that has a mobile contributes carriages.
				Row groupRow = module.GetGroupCarriages().First;
				if (!module.HasMobile())
					continue;

				foreach (Carriage carriage in groupRow.Carriages)
				{
					carriages.Add(carriage);
				}
			}
			return carriages;
		}

		public static bool IsPowerLeft(BaseSystem system)
		{
			if (!ElectricalOptionsCommand.HasElectricalOptions(system))
				return false;

			return ElectricalOptionsCommand.GetElectricalOptions(system).PowerPos == ElectricalOptionsEx.PowerPosEnum.Left;
		}

		private static void DrawPowerBox(IGraphics2D drawer, Carriage carriage, int amperage, bool isLeft)
		{
			// The symbol radius is the carriage width / 2.5 with a floor of 4; for example, width
			// 20 gives 8, and width 5 gives 2, which is raised to 4.
			float radius = carriage.Zone.Width/2.5f;
			radius = Math.Max(4, radius);

			var position = GetPosition(carriage, isLeft);

			DrawPowerBox(drawer, carriage, amperage, position.X, position.Y, radius);
		}

		private static void DrawPowerBox(IGraphics2D drawer, Carriage carriage, int amperage, float x, float y, float radius)
		{
			Initialize();
			switch (amperage)
			{
				case 15:
					drawer.DrawPicture(Image15A, x - radius, y - radius, radius*2, radius*2);
					break;
				case 30:
					drawer.DrawPicture(Image30A, x - radius, y - radius, radius*2, radius*2);
					break;
				// Amperages other than 15 and 30 fall back to the 30 A image.
				default:
					drawer.DrawPicture(Image30A, x - radius, y - radius, radius*2, radius*2);
					break;
			}
		}

		private static int GetAmperage(BaseSystem system)
		{
			// Starts at 0, so a system with no master carriage reports 0.
			int amperage = 0;
			ElectricalOptionsEx options = ElectricalOptionsCommand.GetElectricalOptions(system);
			foreach (ElectricalModuleDescription module in ElectricalModuleCommand.GetElectricalModules(system, options.MasterLeft))
			{
				foreach (Row row in module.GetMobiles())
				{
					foreach (Carriage carriage in row.Carriages)
					{
						if (carriage.IsMaster)
							amperage = Math.Max(amperage, GetAmperage(module, carriage));
					}
				}
			}

			return amperage;
		}

		private static int GetAmperage(ElectricalModuleDescription module, Carriage carriage)
		{
			return ElectricalMotor.GetAmperage(carriage.CarriageLength.Value.FeetLength, module.GetMobiles().Count);
		}

		private static PointF GetPosition(Carriage carriage, bool isLeft)
		{
			Rectangle zone = carriage.Zone;
			var position = new PointF(0, 0);
			// For mobile carriages, the bottom corner on the chosen side is used; stationary
			// ones use the centre, or the power track line when there is one.
			if (carriage.IsMobile)
			{
				if (isLeft)
				{
					position.X = zone.X;
					position.Y = zone.Y + zone.Height;
				}
				else
				{
					position.X = zone.X + zone.Width;
					position.Y = zone.Y + zone.Height;
				}
			}
			else
			{
				position.X = zone.X + zone.Width/2;
				position.Y = zone.Y + zone.Height/2;
				// With a power track, Y is replaced by the track line while X stays at the
				// carriage centre.
				if (PowerTrack.HasOption(carriage.System))
					position.Y = PowerTrack.GetPowerTrackPosition(carriage.System as GenericSystem);
			}
			return position;
		}

		private static void Initialize()
		{
			if (Image15A == null)
				Image15A = MoDrawResources.EL_PWR_15;
			if (Image30A == null)
				Image30A = MoDrawResources.EL_PWR_30;
		}

		#endregion
	}
}
