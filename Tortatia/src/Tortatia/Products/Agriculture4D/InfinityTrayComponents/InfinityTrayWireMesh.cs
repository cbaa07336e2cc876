/*
 * A tray's wire mesh split into single panels. GetWireMeshes makes one InfinityTraySingleWireMesh
 * for each position and width pair from GetWireMeshPositions, copying this mesh's orientation,
 * depth and color. Costing, drawing and rendering all hand off to those panels.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D.InfinityTrayComponents
{
	public class InfinityTrayWireMesh : WireMesh
	{
		protected override IEnumerable<Product> GetWireMeshes()
		{
			// Panels are created anew on every call, so a property changed on this mesh shows up
			// in the next draw or quote.
			foreach ((var pos, var width) in GetWireMeshPositions())
			{
				yield return new InfinityTraySingleWireMesh
				{
					Orientation = Orientation,
					Location = new Point(pos, 0.0, 0.0),
					Width = width,
					Depth = Depth,
					Color = Color
				};
			}
		}

		public override void Calculate(BOM quote)
		{
			foreach (var product in GetWireMeshes())
			{
				product.Calculate(quote);
			}
		}

		public override void DrawFront(IDrawer drawer)
		{
			drawer.Save();
			// Both 2D views sit 2 below Location.Z; the side view also shifts by half the width.
			drawer.Translate(0.0, Location.Z - 2.0);
			foreach (var product in GetWireMeshes())
			{
				product.DrawFront(drawer);
			}
			drawer.Restore();
		}

		public override void DrawSide(IDrawer drawer)
		{
			drawer.Save();
			drawer.Translate(Width / 2.0, Location.Z - 2.0);
			foreach (var product in GetWireMeshes())
			{
				product.DrawSide(drawer);
			}
			drawer.Restore();
		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			Place(drawer);
			foreach (var product in GetWireMeshes())
			{
				product.Render(drawer);
			}
			drawer.Restore();
		}
	}
}
