using DrawingNET;
using ProductsNET;
using System.Windows.Forms;
using System.Drawing;
namespace AlsaRo.Galrotor
{
	public class FixedCDShelf:Product{
		public override void SetSize(float xsize, float ysize, float zsize) {
			Size.Width=xsize;
			Size.Depth=ysize;
			Size.Height=0.0f;
		}
		protected override void CreateDefaultDrawing(Drawing drawing) {
			drawing.DrawBox(0.0f, 0.0f, 0.0f, Size.Width, Size.Depth, 0.0f); //Base
			// Borders sit 0.25 in from each end and are 1 wide and 5 tall; the back wall spans
			// between them.
			drawing.DrawBox(Size.Width-1.25f, 0.0f, 0.0f, 1.0f, Size.Depth, 5.0f); //Right borders
			drawing.DrawBox(1.25f, Size.Depth, 0.0f, Size.Width-2.5f, 0.0f, 5.0f); //Back wall
			drawing.DrawBox(0.25f, 0.0f, 0.0f, 1.0f, Size.Depth, 5.0f); //Left borders
			//Separators
			drawing.PushContext();				
			drawing.SetBackColor(Color.DarkGray);				
			// Six separators from 3 to Width - 3 in five equal steps, e.g. width 36 gives steps of
			// 6 at 3, 9, up to 33. Each position is computed from its index.
			for (int i=0; i<=5 && 3.0f<=Size.Width-3.0f; i++) {
				float line=3.0f+i*(Size.Width-6.0f)/5;
				drawing.DrawBox(line, 0.0f, 4.0f, 0.5f, Size.Depth , 0.5f);
			}
			drawing.PopContext();				
			// Front lip made of a lower band 0 to 2.5 and an upper band 4 to 5.
			drawing.DrawBox(1.25f, 0.0f, 0.0f, Size.Width-2.5f, 0.0f, 2.5f);
			drawing.DrawBox(1.25f, 0.0f, 4.0f, Size.Width-2.5f, 0.0f, 1.0f);
		}			
	}
}
