/*
 * Abstract drawer-shelf variant that creates a Drawer sized from the shelf with handle and key on,
 * reports HasDifferentKey as true, and adds the lock-key elevation to the side view. Its front
 * outlines use a fixed 2.75 height rather than Thickness. Its 3D render builds the drawer from
 * sliding frame, front, handle and lock key.
 */
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.Generic;
using ProductsNET;
using Utils.Core;

namespace Tortatia.Products.Shared
{
	public abstract class GenericTPFDDrawerShelf : GenericDrawerShelf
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
			// With Y=0 the rectangle spans 8.25 to 11.0 whatever Thickness is.
			G.DrawRectangle((double)X, (double)(Y + 8.25f), (double)Depth, 2.75, Color.Black, Color.Transparent);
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
