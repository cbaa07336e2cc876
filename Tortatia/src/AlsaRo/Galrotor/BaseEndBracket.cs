/*
 * Side profile of a base end bracket: a notch NOSE deep and 3.0 high at the front, then a rounded
 * top corner, extruded by the zero width.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class BaseEndBracket : Product {
		private const float BRACKET_WIDTH=0.0f;
		private const float BRACKET_HEIGHT=7.375f;
		private const float RADIUS=2.1875f;
		private const float NOSE=0.875f;
		
		/// <summary>
		/// Only the depth argument is kept; the width is always 0 and the height 7.375.
		/// </summary>
		public override void SetSize(float xsize, float ysize, float zsize) {
			Size.Width=BRACKET_WIDTH;
			Size.Depth=ysize;
			Size.Height=BRACKET_HEIGHT;
		}
		
		protected override void CreateDefaultDrawing(Drawing drawing) {
			Sketch sketch=new Sketch();
			// For example, depth 12 gives (0,0), (11.125,0), (11.125,3), (12,3), (12,8.1875), an
			// arc to (9.8125,10.375), then (0,10.375).
			sketch.Add(0.0f, 0.0f);
			sketch.Add(Size.Depth-NOSE, 0.0f);
            sketch.Add(Size.Depth-NOSE, 3.0f);
            sketch.Add(Size.Depth, 3.0f);
			sketch.Add(Size.Depth, BRACKET_HEIGHT+3.0f-RADIUS);			
			sketch.AddArc(Size.Depth-RADIUS, BRACKET_HEIGHT+3.0f-RADIUS, RADIUS, 0.0f, 90.0f, 15);
			sketch.Add(0.0f, BRACKET_HEIGHT+3.0f);	
			
			drawing.PushContext();			
			drawing.Translate(Size.Width, Size.Depth, 0.0f);
			drawing.Rotate(90, 1.0f, 0.0f, 0.0f);
			drawing.Rotate(-90, 0.0f, 1.0f, 0.0f);
			Sculptor.Extrusion(drawing, sketch.GetVectors(), Size.Width);			
			drawing.PopContext();			
		}
	}
}
