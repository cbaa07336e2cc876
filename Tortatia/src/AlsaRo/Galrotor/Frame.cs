/*
 * Draws a frame 2 deep at the rear: two full-height uprights 1.9375 wide, a low bar at 1.5, a
 * 2-high top bar, and an extra bar at 26.0 when SetFrameTA is true.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {

	public class Frame : Product {
		private const float AETNA_BAR_WIDTH=1.9375f;
		private const float AETNA_BAR_DEPTH=2f;
        private const float AETNA_BAR_HEIGHT=1.25f;
        private bool HasFrameTA;
		
		public void SetFrameTA (bool exists) {
			HasFrameTA=exists;
		}
		
		protected override void CreateDefaultDrawing(Drawing drawing) {
			float py=Size.Depth;
			drawing.DrawBox(Size.Width-AETNA_BAR_WIDTH, py-AETNA_BAR_DEPTH, 0.0f, AETNA_BAR_WIDTH, AETNA_BAR_DEPTH, Size.Height);
			// The bars span the width minus both uprights: width 48 gives 44.125.
			drawing.DrawBox(AETNA_BAR_WIDTH, py-AETNA_BAR_DEPTH, 1.5f, Size.Width-AETNA_BAR_WIDTH*2, AETNA_BAR_DEPTH, AETNA_BAR_HEIGHT);
			drawing.DrawBox(AETNA_BAR_WIDTH, py-AETNA_BAR_DEPTH, Size.Height-AETNA_BAR_DEPTH, Size.Width-AETNA_BAR_WIDTH*2, AETNA_BAR_DEPTH, AETNA_BAR_DEPTH);
			if (HasFrameTA) {
				drawing.DrawBox(AETNA_BAR_WIDTH, py-AETNA_BAR_DEPTH, 26.0f, Size.Width-AETNA_BAR_WIDTH*2, AETNA_BAR_DEPTH, AETNA_BAR_HEIGHT);
			}
			drawing.DrawBox(0.0f, py-AETNA_BAR_DEPTH, 0.0f, AETNA_BAR_WIDTH, AETNA_BAR_DEPTH, Size.Height);			
		}
	}
}
