/*
 * Adds kick strip products to a bill of materials for one section. Nothing is added unless the
 * kick strip exists and the section's shelving is named SmartShelf or Hybria. In that case one
 * product is added for each kick strip side. Its code depends on whether that side's shelf is
 * supported and whether the height is 1.5, with the section height formatted into it.
 */
using System;

using Tortatia.MoMoney;

namespace Tortatia.Products.Shared
{
	internal class KickStripCalculator
	{
		public static void Calculate(BOM quote, Section section)
		{
			if (!section.KickStrip.Value.Exists)
			{
				return;
			}

			var shelving = Section.GetShelving(section).GetName();

			if (shelving == "SmartShelf" || shelving == "Hybria")
			{
				CalculateSection(quote, section);
			}
		}

		private static void CalculateSection(BOM quote, Section section)
		{
			foreach (Shelf.ShelfSide side in section.GetKickStripSides())
			{
				CalculateKickStrip(quote, section, section.GetKickStripShelf(side));
			}
		}

		private static void CalculateKickStrip(BOM quote, Section section, Shelf shelf)
		{
			// The section's Height is the value written into each product code.
			var depth = section.Height;

			var height = section.KickStrip.Value.GetHeight();

			// A null shelf makes this comparison false, so that side gets the unsupported codes.
			if (shelf?.GetShelfSupportOption().SupportType == ShelfSupport.SupportType.SUPPORTED)
			{
				// Only an exact 1.5 picks the first code; 3 or any other height picks the second.
				if (height.Equals(1.5f))
				{
					quote.AddProduct(1, BOM.Format("QS.SKICKL.{0:8TH}", depth), "", "", MoMoney.Material.MaterialEnum.Normal);
				}
				else
				{
					quote.AddProduct(1, BOM.Format("QS.SKICK3.{0:8TH}", depth), "", "", MoMoney.Material.MaterialEnum.Normal);
				}
			}
			else
			{
				if (height.Equals(1.5f))
				{
					quote.AddProduct(1, BOM.Format("QS.KICKL.{0:8TH}", depth), "", "", MoMoney.Material.MaterialEnum.Normal);
				}
				else
				{
					quote.AddProduct(1, BOM.Format("QS.KICK.03.{0:8TH}.01", depth), "", "", MoMoney.Material.MaterialEnum.Normal);
				}
			}
		}
	}

}
