/*
 * Abstract drawer-shelf variant that creates a Drawer sized from the shelf's width, depth and
 * thickness, with handle and key switched on. Its two front views draw one identical outline. Its
 * side view adds the lock-key elevation after the base drawing, and its 3D render draws box,
 * handle and lock key in turn.
 */
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.Generic;
using ProductsNET;
using Utils.Core;

namespace Tortatia.Products.Shared
{
	public abstract class GenericTPFBDDrawerShelf : GenericDrawerShelf
	{

		public override IProduct2 CreateProduct()
		{
			Drawer drawer = new Drawer();
			drawer.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
			drawer.SetHandle(true);
			drawer.SetKey(true);

			return drawer;
		}

		public override void DrawFrontFullDepth(IGraphics2D G, float X, float Y, float Depth)
		{
			// With Y=10 and Thickness 1.5 the outline spans 10.25 to 11.75.
			G.DrawRectangle((double)X, (double)(Y + 0.25f), (double)Depth, (double)Thickness, Color.Black, Color.Transparent);
		}

		public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
		{
			base.DrawSide(G, X, Y, Width, Depth);
			DrawElevationC_LockKey(G, X, Y, Width);
		}

		public override bool HasDifferentKey()
		{
			return true;
		}

		public override void Render(IDrawer3D G3D)
		{
			RenderBox(G3D);
			RenderHandle(G3D);
			RenderLockKey(G3D);
		}
		protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle((double)X, (double)(Y + 0.25f), (double)Depth, (double)Thickness, Color.Black, Color.Transparent);
		}
	}
}
