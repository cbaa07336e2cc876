/*
 * Has the same front notch as BaseEndBracket, but the front rises on a slant to a flat top that is
 * 3.0 + BASE + Size.Height high.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class BaseFixedEndBracket : Product {
		private const float BRACKET_WIDTH=0.0f;
		private const float BRACKET_HEIGHT=7.375f;
		private const float BASE=0.421875f;
		private const float NOSE=0.875f;
		
		public override void SetSize(float xsize, float ysize, float zsize) {
			Size.Width=BRACKET_WIDTH;
			Size.Depth=ysize;
			Size.Height=BRACKET_HEIGHT;
		}
		
		protected override void CreateDefaultDrawing(Drawing drawing) {
			Sketch sketch=new Sketch();
			// For example, depth 12 gives (0,0), (10.715,0), (10.715,3), (11.59,3),
			// (6.52,10.796875), (0,10.796875), with Size.Height being 7.375 after SetSize.
			sketch.Add(0.0f, 0.0f);
			sketch.Add(Size.Depth -0.41f -NOSE, 0.0f);
			sketch.Add(Size.Depth-0.41f -NOSE, 3.0f);
			sketch.Add(Size.Depth- 0.41f, 3.0f);
            sketch.Add(Size.Depth - 5.48f, 3.0f + BASE + Size.Height);
			sketch.Add(0.0f, 3.0f+BASE+Size.Height);						
			
			drawing.PushContext();			
			drawing.Translate(Size.Width, Size.Depth, 0.0f);
			drawing.Rotate(90, 1.0f, 0.0f, 0.0f);
			drawing.Rotate(-90, 0.0f, 1.0f, 0.0f);
			Sculptor.Extrusion(drawing, sketch.GetVectors(), Size.Width);			
			drawing.PopContext();			
		}
	}
}
