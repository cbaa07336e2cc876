/*
 * Builds and prices the aisle-entry people counters. Configure adds one counter for each aisle
 * entry, a second one when the system has dual access, and for each counter a wire for every side
 * of the entry that is not bordered by a mobile carriage. Calculate rebuilds and prices that list,
 * while Render only draws what the last Configure left in Products. NeedsBannerSensors is a
 * separate static check.
 */
using System.Collections.Generic;
using Foundation;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;
using Tortatia.Mobile;
using Tortatia.Utilities;
using Utility = Tortatia.Utilities.Utility;

namespace Tortatia.Electrical
{
	public class EntryDetector : Product
	{
		public MobileSystem MobileSystem { get; set; }
		public List<Product> Products { get; set; }
		public AisleEntries AisleEntries { get; set; }

		public EntryDetector()
		{
			Products = new List<Product>();
		}

		public static EntryDetector Create(MobileSystem system)
		{
			return new EntryDetector
			{
				MobileSystem = system
			};
		}

		public override void Configure()
		{
			Products.Clear();
			AisleEntries = new AisleEntries(MobileSystem);
			foreach (AisleEntry entry in AisleEntries)
			{
				ConfigurePeopleCounter(entry);
			}
		}

		private void ConfigurePeopleCounter(AisleEntry entry)
		{
			Products.Add(CustomProduct.Create("ECNTS.001"));
			ConfigureWires(entry);
			// With dual access, each entry gets a second counter and a second set of wires.
			if (MobileSystem.DualAccess)
			{
				Products.Add(CustomProduct.Create("ECNTS.001"));
				ConfigureWires(entry);
			}
		}

		private void ConfigureWires(AisleEntry entry)
		{
			double[] sizes = new[] {10d, 15d, 20d, 25d, 30d, 35d, 40d, 45d, 50d, 55d, 60d, 65d, 70d, 75d};
			// True when the left side is empty, is not a Carriage, or is a fixed carriage.
			if (!((entry.Left as Carriage)?.IsMobile ?? false))
			{
				// Sums, in inches, the entry height, half its length, the side's width (0 when
				// empty), one and a half aisle widths and 24. For example, height 96, length 120,
				// no carriage and aisle 36 give 96+60+0+54+24 = 234 before conversion and sizing.
				double length = Utility.GetIncrementalValue(Utility.Inches2Feet(entry.Height + (entry.Length / 2) + ((entry.Left?.Width) ?? 0) + (entry.AisleWidth * 1.5) + 24), sizes);
				Products.Add(CustomProduct.Create(BOM.Format("EWESTX.J73J73.{0:00}", length)));
			}
			if (!((entry.Right as Carriage)?.IsMobile ?? false))
			{
				double length = Utility.GetIncrementalValue(Utility.Inches2Feet(entry.Height + (entry.Length / 2) + ((entry.Right?.Width) ?? 0) + (entry.AisleWidth * 1.5) + 24), sizes);
				Products.Add(CustomProduct.Create(BOM.Format("EWESTX.J74J74.{0:00}", length)));
			}
		}

		public override void Calculate(Quote quote)
		{
			Configure();
			foreach (Product product in Products)
			{
				product.Calculate(quote);
			}
		}

		/// <summary>
		/// Does not call Configure, so nothing is drawn until Configure or Calculate has run.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			foreach (Product product in Products)
			{
				product.Render(drawer);
			}
		}

		public static bool NeedsBannerSensors(Tortatia.Products.Shared.BaseSystem system, double aisleWidth)
		{
			if (system.Shelving().GetName() == "GreenRak")
			{
				// always a need
				return true;
			}
			// GreenRak shelving always needs them; otherwise only aisles wider than 48 do, so
			// exactly 48 returns false.
			return aisleWidth > 48;
		}
	}
}
