/*
 * A single wire-mesh panel of the tray. Costing and 3D rendering go through the product reference
 * it creates, while the front and side views are drawn from stored line segments scaled to the
 * panel's size.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDesigner;
using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D.InfinityTrayComponents
{
	public class InfinityTraySingleWireMesh : SingleWireMesh
	{
		public override void Calculate(BOM quote)
		{
			CreateProductRef().Calculate(quote);
		}

		public override void DrawFront(IDrawer drawer)
		{
			var sl = Helper.GetSegments(Resource.Segments_Mesh_Front);
			drawer.Save();
			drawer.Translate(Depth / 2.0, 0.0);
			// Only x is scaled, so Depth 24 gives 0.5 and Depth 48 leaves the segments unchanged.
			// The shift by half the depth comes before the scale, so it is in unscaled units.
			drawer.Scale(Depth / 48.0, 1.0);
			foreach (var s in sl)
			{
				drawer.DrawLine(s.V1.X, s.V1.Y, s.V2.X, s.V2.Y);
			}
			drawer.Restore();
		}

		public override void DrawSide(IDrawer drawer)
		{
			var sl = Helper.GetSegments(Resource.Segments_Mesh_Side);
			drawer.Save();
			// A panel with positive X is lowered by 1.625 instead of 1.0. The outline is then
			// scaled by Width / 45.25 and turned by the negative Y orientation.
			drawer.Translate(Location.X, Location.X > 0.0 ? -1.625 : -1.0);
			drawer.Scale(Width / 45.25, 1.0);
			drawer.Rotate(-Orientation.Y);
			foreach (var s in sl)
			{
				drawer.DrawLine(s.V1.X, s.V1.Y, s.V2.X, s.V2.Y);
			}
			drawer.Restore();
		}

		public override void Render(IDrawer3D drawer)
		{
			var product = CreateProductRef();
			drawer.Save();
			Place(drawer);
			drawer.Rotate(90.0, 0.0, 0.0, 1.0);
			product.DrawThreeD(new MoDesignerDrawer3D(drawer));
			drawer.Restore();
		}
	}
}
