/*
 * Draws a rectangular band of four zero-thickness panels from height 7.25 to 10.0, inset 0.625 at
 * each side.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Generic {

	public class SlidingFrame : Product {
		private const float BAR_WIDTH=1.250f;
		
		protected override void CreateDefaultDrawing(Drawing drawing) {		
			drawing.DrawBox(0.625f, Size.Depth, 7.25f, Size.Width-BAR_WIDTH, 0.0f, 2.75f);
			drawing.DrawBox(Size.Width-0.625f, 0.0f, 7.25f, 0.0f, Size.Depth, 2.75f);
			drawing.DrawBox(0.625f, 0.0f, 7.25f, 0.0f, Size.Depth, 2.75f);		
			drawing.DrawBox(0.625f, 0.0f, 7.25f, Size.Width-BAR_WIDTH, 0.0f, 2.75f);	
		}
	}
}
