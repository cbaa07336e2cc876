/*
 * Draws one zero-width panel, Size.Depth deep and Size.Height high, at the origin.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class Divider : Product {
		protected override void CreateDefaultDrawing(Drawing drawing) {
			drawing.DrawBox(0.0f, 0.0f, 0.0f, 0.0f, Size.Depth, Size.Height);			
		}
	}
}
