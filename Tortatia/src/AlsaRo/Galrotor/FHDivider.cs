/*
 * Divider profile with a slanted front, 0.75 shorter than Size.Height, extruded with 0.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class FHDivider : Product {
		protected override void CreateDefaultDrawing(Drawing drawing) {
			Sketch sketch=new Sketch();
			sketch.Add(0.0f, 0.0f);
			// For example, depth 10 and height 8 give (0,0), (9,0), (7.125,7.25), (0,7.25).
			sketch.Add(Size.Depth-1.0f, 0.0f);
			sketch.Add(Size.Depth-2.875f, Size.Height-0.75f);
			sketch.Add(0.0f, Size.Height-0.75f);
			drawing.Rotate(90, 1.0f, 0.0f, 0.0f);
			drawing.Rotate(-90, 0.0f, 1.0f, 0.0f);
			Sculptor.Extrusion(drawing, sketch.GetVectors(), 0.0f);
		}
	}
}
