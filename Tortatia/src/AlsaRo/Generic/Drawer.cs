/*
 * Draws a drawer front inset 0.625 on each side, with an optional black handle centered on it and
 * an optional key circle 1.8 below the top.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Generic {

	public class Drawer : Product {
		private readonly SizeF HandleSize=new SizeF(5.406f, 1.406f);
		private const float BAR_WIDTH=1.250f;
		private bool HasHandle;
		private bool HasKey;
    
    public void SetHandle(bool exists) {
      HasHandle=exists;		
    }    
    
    public void SetKey(bool exists) {
      HasKey=exists;		
    }

		protected override void CreateDefaultDrawing(Drawing drawing) {			
			// BAR_WIDTH is twice the 0.625 inset, so the front also stops 0.625 short of the right
			// edge.
			drawing.DrawBox(0.625f, 0.0f, 0.0f, Size.Width-BAR_WIDTH, Size.Depth, Size.Height);	
							
			if (HasHandle) {				
				drawing.PushContext();				
				drawing.SetBackColor(Color.Black);				
				// For example, width 20 and height 6 put the handle at x 7.297, z 2.297.
				drawing.DrawBox(Size.Width/2-HandleSize.Width/2, 0.0f, Size.Height/2-HandleSize.Height/2, HandleSize.Width, 0.0f, HandleSize.Height);				
				drawing.PopContext();				
			}
			
			if (HasKey) {				
				drawing.PushContext();				
				drawing.SetBackColor(Color.Black);				
				drawing.Translate(Size.Width/2, 0.0f, Size.Height-1.8f);
				drawing.Rotate(90, 1.0f, 0.0f, 0.0f);				
				drawing.DrawEllipse(0.0f, 0.0f, 1.0f, 1.0f);					
				drawing.PopContext();				
			}
		}
	}
}
