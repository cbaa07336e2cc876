/*
 * Profile of an end bracket with a slanted front and a bottom lowered by BASE, extruded by the
 * zero width.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class FixedEndBracket : Product {
		private const float BRACKET_WIDTH=0.0f;
		private const float BRACKET_HEIGHT=7.375f;
		private const float BASE=0.421875f;

		public override void SetSize(float xsize, float ysize, float zsize) {
			Size.Width=BRACKET_WIDTH;
			Size.Depth=ysize;
			Size.Height=BRACKET_HEIGHT;
		}
		
		protected override void CreateDefaultDrawing(Drawing drawing) {
			
		Sketch sketch=new Sketch();
		// For example, depth 12 gives (0,-0.421875), (11.59,-0.421875), (6.52,7.375), (0,7.375).
		sketch.Add(0.0f, -BASE);
		sketch.Add(Size.Depth-0.41f, -BASE);
		sketch.Add(Size.Depth-5.48f, Size.Height);		
		sketch.Add(0.0f, Size.Height);		
		
		drawing.PushContext();		
		drawing.Translate(Size.Width, Size.Depth, 0.0f);
		drawing.Rotate(90, 1.0f, 0.0f, 0.0f);
		drawing.Rotate(-90, 0.0f, 1.0f, 0.0f);
		Sculptor.Extrusion(drawing, sketch.GetVectors(), Size.Width);		
		drawing.PopContext();

		}
	}
}
