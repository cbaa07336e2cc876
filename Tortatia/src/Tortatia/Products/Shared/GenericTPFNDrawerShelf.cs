/*
 * Abstract drawer-shelf variant that overrides only the front outlines and the 3D render, keeping
 * the base CreateProduct and side view. Fronts are a fixed 2.75-high rectangle offset 8.25 from Y.
 * The render draws sliding frame, front, handle and lock key in that order.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.Generic;
using ProductsNET;
using System.Drawing;
using Utils.Core;

namespace Tortatia.Products.Shared
{
	public abstract class GenericTPFNDrawerShelf : GenericDrawerShelf
	{
		public override void DrawFrontFullDepth(IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle((double)X, (double)(Y + 8.25f), (double)Depth, 2.75, Color.Black, Color.Transparent);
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
