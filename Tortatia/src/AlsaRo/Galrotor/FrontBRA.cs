/*
 * A small lip profile: a foot at -0.91, an angled rise to the origin and a 2.0 upright, turned -90
 * about Y, then about Z, and extruded by Size.Width.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class FrontBRA : Product{
		protected override void CreateDefaultDrawing(Drawing drawing) {
			Sketch sketch=new Sketch();
	        sketch.Add(-0.5f, -0.91f);
	        sketch.Add(-0.25f, -0.91f);
	        sketch.Add(0.0f, 0.0f);		
	        sketch.Add(0.0f, 2.0f);	
			
            drawing.PushContext();
						
			drawing.Translate(Size.Width, 0.0f, 0.0f);			
			drawing.Rotate(-90, 0.0f, 1.0f, 0.0f);
			drawing.Rotate(-90, 0.0f, 0.0f, 1.0f);
			Sculptor.Extrusion(drawing, sketch.GetVectors(), Size.Width);
			
			drawing.PopContext();

		}
	}
}
