/*
 * Defines the channel-beam shelf of the v3 4D wide-span system. It adds its own product code to
 * the BOM, then the products returned by GetProducts, and it offers drop panels while disabling
 * lighting, pots and plants. When a drop panel is set, rendering adds a row of panels. The row is
 * placed on the closing side and split into 8-wide pieces with evenly spaced gaps.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Agriculture4D;
using Tortatia.Products.Shared;
using ProductsNET;

namespace Tortatia.MoSystems.WideSpan4Dv3
{
	public class ChannelBeamShelf : AgricultureChannelBeamShelf
	{
		public const string Id = "WideSpan4Dv3.Shelf.ChannelBeam";

		public override void Calculate(BOM quote, Section section)
		{
			quote.AddProduct(1, ProductCode(), "", section.GetSystem().GetShelvingColor());

			foreach (var part in GetProducts())
			{
				part.Calculate(quote);
			}
		}

		protected override string ProductCode()
		{
			// The suffix marks the code as with (DP) or without (NDP) drop panel.
			string suffix= HasDropPanel ? "DP" : "NDP";

			return BOM.Format("4D.S1000{0}.{1:0000_8TH}.{2:0000_8TH}", suffix, Shelf.Width - 2, Shelf.Depth);
		}

		public override void Render(IDrawer3D drawer)
		{
			base.Render(drawer);

			RenderDropPanels(drawer);
		}

		private void RenderDropPanels(IDrawer3D drawer)
		{
			if (!HasDropPanel)
			{
				return;
			}

			var beamKit = GetBeamKit();
			drawer.Save();
			switch (Shelf.ClosingSide.Value)
			{
				case ClosingSide.Side.Left:
					// The drop panels sit 0.4375 above the top of the beam and are turned 90
					// degrees about z, so the row runs along the shelf width on the closing side.
					drawer.Translate(Shelf.Depth, 1, 0.4375 + beamKit.BeamPosition + beamKit.BeamHeight);
					drawer.Rotate(90, 0, 0, 1);
					break;

				case ClosingSide.Side.Right:
					drawer.Translate(0, Shelf.Width - 1, 0.4375 + beamKit.BeamPosition + beamKit.BeamHeight);
					drawer.Rotate(-90, 0, 0, 1);
					break;
			}

			var subWidths = GetDropPanelSubWidths(Shelf.Width);
			var count = subWidths.Sum(x => x.Count);
			var sum = subWidths.Sum(x => x.Count * x.Width);
			// For example, a 50.25 shelf gives five 8 panels and one 7.25 panel, so count is 6 and
			// sum is 47.25. That leaves a gap of (48.25 - 47.25) / 7, about 0.143, before each
			// panel and after the last.
			var dist = (Shelf.Width - 2 - sum) / (count + 1);

			foreach (var sub in subWidths)
			{
				var count2 = sub.Count;
				var width = sub.Width;

				foreach (int i in Enumerable.Range(1, count2))
				{
					// The translations add up along the local x axis, so every panel starts one
					// gap after the end of the one before.
					drawer.Translate(dist, 0, 0);

					drawer.DrawCube(width, Shelf.Depth, 0.75);

					drawer.Translate(width, 0, 0);
				}
			}

			drawer.Restore();
		}

		private IEnumerable<(int Count, float Width)> GetDropPanelSubWidths(float width)
		{
			// 3 is taken off the shelf width before splitting. The equal pieces are then grouped
			// as (count, width), such as (5, 8) and (1, 7.25).
			var subWidths = GetSubWidths(width - 2.25f - 0.75f, 8f, 6.25f);

			foreach (var group in subWidths.GroupBy(x => x))
			{
				yield return (group.Count(), group.Key);
			}
		}

		private static List<float> GetSubWidths(float length, float stdLength, float minLength)
		{
			var items = new List<float>();

			var fraction = length;

			// Standard pieces are cut while the rest equals stdLength or still leaves at least
			// minLength after a cut. Any smaller rest is kept as the last piece, which for length
			// 47.25 is 7.25.
			while (fraction == stdLength || fraction >= stdLength + minLength)
			{
				items.Add(stdLength);

				fraction -= stdLength;
			}

			items.Add(fraction);

			return items;
		}

		public override bool HasLightingOption()
		{
			return false;
		}

		public override bool HasPotOption()
		{
			return false;
		}

		public override bool HasPlantOption()
		{
			return false;
		}

		public override bool HasDropPanelOption()
		{
			return true;
		}
	}
}
