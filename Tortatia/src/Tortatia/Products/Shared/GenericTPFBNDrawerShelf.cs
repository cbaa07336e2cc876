/*
 * Abstract drawer-shelf variant that replaces only the front outlines and the 3D render, so
 * product creation and the side view come from GenericDrawerShelf. Both front views draw a
 * Thickness-high rectangle offset 0.25 from Y.
 */
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.Generic;
using ProductsNET;
using Utils.Core;

namespace Tortatia.Products.Shared
{
	public abstract class GenericTPFBNDrawerShelf : GenericDrawerShelf
	{
		public override void DrawFrontFullDepth(IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle((double)X, (double)(Y + 0.25f), (double)Depth, (double)Thickness, Color.Black, Color.Transparent);
		}

		public override void Render(IDrawer3D G3D)
		{
			// Box then handle; no lock key is rendered here.
			RenderBox(G3D);
			RenderHandle(G3D);
		}

		protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
		{
			G.DrawRectangle((double)X, (double)(Y + 0.25f), (double)Depth, (double)Thickness, Color.Black, Color.Transparent);
		}
	}
}
