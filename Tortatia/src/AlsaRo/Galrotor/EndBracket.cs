/*
 * End bracket side profile, BRACKET_HEIGHT high and as deep as set, with a rounded top front
 * corner, extruded by Size.Width, which is 0.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class EndBracket : Product {
		public const float BRACKET_WIDTH = 0.0f;
		public const float BRACKET_HEIGHT = 7.375f;
		private const float RADIUS=2.1875f;
		private const float BASE=0.0f;

		public override void SetSize(float xsize, float ysize, float zsize) {
			Size.Width=BRACKET_WIDTH;
			Size.Depth=ysize;
			Size.Height=BRACKET_HEIGHT;
		}
		
		protected override void CreateDefaultDrawing(Drawing drawing) {
			
		Sketch sketch=new Sketch();
		// BASE is 0, so the first arc has zero radius and the bottom edge lies flat at y 0.
		sketch.Add(0.0f, -BASE);
		sketch.Add(Size.Depth-BASE, -BASE);
		sketch.AddArc(Size.Depth-BASE, 0.0f, BASE, 270.0f, 360.0f, 15);
		// For example, depth 12 rises to 5.1875, and the arc centered at (9.8125,5.1875) ends at
		// (9.8125,7.375).
		sketch.Add(Size.Depth, Size.Height-RADIUS);
		sketch.AddArc(Size.Depth-RADIUS, Size.Height-RADIUS, RADIUS, 0.0f, 90.0f, 15);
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
