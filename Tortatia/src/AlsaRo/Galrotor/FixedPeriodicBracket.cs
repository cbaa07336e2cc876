/*
 * A bracket whose width and height stay 0; SetSize stores only the depth, which is used just to
 * translate the profile.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class FixedPeriodicBracket : Product{
		public FixedPeriodicBracket(){
			Size.Width=0.0f;
			Size.Height=0.0f;
		}
		public override void SetSize(float xsize, float ysize, float zsize) {
			Size.Depth=ysize;
	    }

	    protected override void CreateDefaultDrawing(Drawing drawing) {			
			Sketch sketch=new Sketch();
            // These coordinates are fixed, 10.37 deep and 7.8 high, so the profile does not scale
            // with Size.Depth.
            sketch.Add(0.0f,0.0f);
            sketch.Add(2.13f,0.0f);            
            sketch.Add(10.37f, 2.67f);
            sketch.Add(10.37f, 3.92f);
            sketch.Add(2.25f,7.8f);
            sketch.Add(0.0f,7.8f);
	
			drawing.PushContext();
			
			drawing.Translate(Size.Width, Size.Depth, 0.0f);
			drawing.Rotate(90, 1.0f, 0.0f, 0.0f);
			drawing.Rotate(-90, 0.0f, 1.0f, 0.0f);
			Sculptor.Extrusion(drawing, sketch.GetVectors(), Size.Width);
			
			drawing.PopContext();
		}
	}
}
