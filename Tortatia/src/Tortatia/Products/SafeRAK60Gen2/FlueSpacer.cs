/*
 * Draws the front outline of a flue spacer as line segments spanning x = 0 to x = Width: a
 * 0.177-wide flange at each end from y ≈ -2.19 to 2.19, and a central band between y = -0.75 and
 * 0.75, inset 0.364 from each end and joined to the flanges by short diagonals. A Width of exactly
 * zero draws nothing.
 */
using Foundation.Drawing;
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2
{
	public class FlueSpacer : Product
	{
		public double Width { get; set; }

		public override void DrawFront(IDrawer drawer)
		{
			// CompareTo(0) == 0 is an exact equality test, so only a zero width skips drawing. A
			// tiny or negative width still draws, with the flanges overlapping or crossing.
			if (Width.CompareTo(0) == 0)
				return;

			drawer.DrawLine(Width - 0.177, -2.187, Width - 0.177, -1.937);
			drawer.DrawLine(Width - 0.177, -2.187, Width, -2.187);
			drawer.DrawLine(Width - 0.177, 1.938, Width - 0.177, 2.188);
			drawer.DrawLine(Width, 2.188, Width - 0.177, 2.188);
			drawer.DrawLine(Width - 0.177, 1.938, Width - 0.177, -1.937);
			drawer.DrawLine(0.177, 2.188, 0.177, 1.938);
			drawer.DrawLine(0.177, -1.938, 0.177, -2.188);
			drawer.DrawLine(0, -2.188, 0.177, -2.188);
			drawer.DrawLine(0.177, 2.188, 0, 2.188);
			drawer.DrawLine(0.177, -1.938, 0.177, 1.938);
			drawer.DrawLine(0.364, 0.75, Width - 0.364, 0.75);
			drawer.DrawLine(Width - 0.364, -0.75, 0.364, -0.75);
			drawer.DrawLine(Width - 0.364, 0.75, Width - 0.364, -0.75);
			drawer.DrawLine(Width - 0.364, 0.75, Width - 0.177, 0.938);
			drawer.DrawLine(Width - 0.364, -0.75, Width - 0.177, -0.937);
			drawer.DrawLine(0.364, -0.75, 0.364, 0.75);
			drawer.DrawLine(0.364, 0.75, 0.177, 0.938);
			drawer.DrawLine(0.364, -0.75, 0.177, -0.938);
			drawer.DrawLine(Width, 2.188, Width, -2.187);
			drawer.DrawLine(0, -2.188, 0, 2.188);
		}
	}
}
