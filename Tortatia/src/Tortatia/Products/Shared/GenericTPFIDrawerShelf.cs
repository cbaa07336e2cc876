/*
 * Abstract drawer-shelf variant that creates a Drawer sized from the shelf with handle and key on,
 * adds the lock-key elevation to the side view, and leaves HasDifferentKey to the base. Both front
 * views draw a 2.75-high rectangle offset 8.25 from Y, and the 3D render draws sliding frame,
 * front, handle and lock key.
 */
using Foundation.Canvas;
using AlsaRo.Generic;
using ProductsNET;
using System.Drawing;
using Utils.Core;
using Foundation.Drawing3D;

namespace Tortatia.Products.Shared
{
	public abstract class GenericTPFIDrawerShelf : GenericDrawerShelf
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
			G.DrawRectangle((double)X, (double)(Y + 8.25f), (double)Depth, 2.75, Color.Black, Color.Transparent);
		}

		public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
		{
			base.DrawSide(G, X, Y, Width, Depth);
			DrawElevationC_LockKey(G, X, Y, Width);
		}

		public override void Render(IDrawer3D G3D)
		{
			RenderSlidingFrame(G3D, false);
			RenderFront(G3D);
			RenderHandle(G3D);
			RenderLockKey(G3D);
		}

		protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle((double)X, (double)(Y + 8.25f), (double)Depth, 2.75, Color.Black, Color.Transparent);
		}
	}
}
