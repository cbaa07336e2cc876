/*
 * Draws a Size.Width-wide, 6.601-high strip with a tab up to 10.0 that is inset 1.0 at each end,
 * rotated 90 about X and extruded with 0.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class BackBRA : Product{
		protected override void CreateDefaultDrawing(Drawing drawing) {
			float xw=Size.Width;
			float ybrah=10.0f;
			Sketch sketchbra=new Sketch();
			sketchbra.Add(0.0f, 0.0f);
			sketchbra.Add(xw, 0.0f);
			sketchbra.Add (xw, 6.601f);
			sketchbra.Add (xw - 1.0f, 6.601f);
			sketchbra.Add (xw- 1.0f, ybrah);
			// For example, a width of 24 gives a tab from x 1 to 23 between heights 6.601 and 10.
			sketchbra.Add (1.0f, ybrah);
			sketchbra.Add (1.0f, 6.601f); 
			sketchbra.Add (0.0f,6.601f);
            			
            drawing.PushContext();            
            drawing.Rotate(90.0f, 1.0f, 0.0f, 0.0f);
			Sculptor.Extrusion(drawing, sketchbra.GetVectors(), 0.0f);
            drawing.PopContext();
		}
	}
}
