/*
 * Open lip profile extruded with ExtrusionWF by Size.Width: a 0.44 lip at height Size.Depth, a
 * drop to 0, then a 1.0 foot.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class FixedPeriodicDisplay : Product{
		protected override void CreateDefaultDrawing(Drawing drawing) {
			float py=Size.Depth;
			Sketch sketch=new Sketch();
			sketch.Add(-0.44f,py);
			sketch.Add(0.0f,py);
			sketch.Add(0.0f,0.0f);
			sketch.Add(1.0f,0.0f);		
			drawing.PushContext();
			
			drawing.Translate(Size.Width, 0.0f, 0.0f);
			drawing.Rotate(90, 1.0f, 0.0f, 0.0f);
			drawing.Rotate(-90, 0.0f, 1.0f, 0.0f);
			Sculptor.ExtrusionWF(drawing, sketch.GetVectors(), Size.Width);
			
			drawing.PopContext();
		}
	}
}
