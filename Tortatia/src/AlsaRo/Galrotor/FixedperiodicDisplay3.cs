/*
 * Uses the same profile as FixedPeriodicDisplay, except that the bottom foot runs 3.0 instead of
 * 1.0.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class FixedPeriodicDisplay3 : Product{

		protected override void CreateDefaultDrawing(Drawing drawing) {
			float py=Size.Depth;
			Sketch sketch=new Sketch();
			sketch.Add(-0.44f,py);
			sketch.Add(0.0f,py);
			sketch.Add(0.0f,0.0f);
			sketch.Add(3.0f,0.0f);		
			drawing.PushContext();
			
			drawing.Translate(Size.Width, 0.0f, 0.0f);
			drawing.Rotate(90, 1.0f, 0.0f, 0.0f);
			drawing.Rotate(-90, 0.0f, 1.0f, 0.0f);
			Sculptor.ExtrusionWF(drawing, sketch.GetVectors(), Size.Width);
			
			drawing.PopContext();

		}
	}
}
