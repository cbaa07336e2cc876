/*
 * Draws a tray of fixed depth 11 and height 2, with only the width taken from SetSize, made of
 * zero-thickness panels with cross partitions.
 */
using DrawingNET;
using ProductsNET;
using System.Windows.Forms;

namespace AlsaRo.Galrotor
{
    public class CassetteDisplayShelf : Product
    {
		public override void SetSize(float xsize, float ysize, float zsize) {
			Size.Width=xsize;
			Size.Depth=11;
			Size.Height=2;
		}
		protected override void CreateDefaultDrawing(Drawing drawing) {						
			drawing.DrawBox(0.0f, 0.0f, 0.0f, Size.Width, Size.Depth, 0.0f);			
			drawing.DrawBox(Size.Width, 0.0f, 0.0f, 0.0f, Size.Depth, Size.Height);			
			drawing.DrawBox(0.0f, Size.Depth, 0.0f, Size.Width, 0.0f, Size.Height);
			// Partitions start at 5.5 and repeat every 5.0 while they stay below the width: width
			// 20 gives 5.5, 10.5 and 15.5.
			for (float line=5.5f; line<Size.Width; line+=5.0f) {
				drawing.DrawBox(line, 0.0f, 0.0f, 0.0f, Size.Depth, Size.Height);
			}
			drawing.DrawBox(0.0f, 0.0f, 0.0f, Size.Width, 0.0f, Size.Height);
			drawing.DrawBox(0.0f, 0.0f, 0.0f, 0.0f, Size.Depth, Size.Height);
		}
    }
}
