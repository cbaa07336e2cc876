/*
 * Draws the bracket as one zero-width panel; SetSize keeps only the depth and fixes the height at
 * 17.8125.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class DoubleEndBracket : Product {
		
		public override void SetSize(float xsize, float ysize, float zsize) {
			Size.Width=0.0f;
			Size.Depth=ysize;
			Size.Height=17.8125f;
		}				
		protected override void CreateDefaultDrawing(Drawing drawing) {
			drawing.DrawBox(0.0f, 0.0f, 0.0f, Size.Width, Size.Depth, Size.Height);
		}
	}
}
