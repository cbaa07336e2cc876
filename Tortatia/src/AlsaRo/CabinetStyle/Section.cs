/*
 * Draws one cabinet section: a back panel, a 2.0-high base and the right side, then shelves and
 * dimensions on top of the base, then the left side and a top slab.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.CabinetStyle {
	public class Section : AlsaRo.Section {

		public Section() {
			// This equals the 0.75 thickness of the top box drawn last in CreateSectionDrawing.
			TopThickness=0.75f;
		}
        
		protected override void CreateSectionDrawing(Drawing drawing) {
			// Structure
			drawing.DrawBox(0.0f, Size.Depth, 0.0f, Size.Width, 0.625f, 2.0f + Size.Height);

			drawing.DrawBox(0.0f, 0.0f, 0.0f, Size.Width, Size.Depth, 2.0f);
			drawing.DrawBox(Size.Width-0.625f, 0.0f, 2.0f, 0.625f, Size.Depth, Size.Height);
			
			drawing.PushContext();
			
			// Shelves and dimensions are placed from the top of the base, and PopContext removes
			// this lift before the left side and top are drawn.
			drawing.Translate(0.0f, 0.0f, 2.0f);
			// Shelves
			DrawShelves(drawing);
			
			// Dimensions			
			DrawDimensions(drawing);
			
			drawing.PopContext();
			
			drawing.DrawBox(0.0f, 0.0f, 2.0f, 0.625f, Size.Depth, Size.Height);
			drawing.DrawBox(0.0f, 0.0f, 2.0f + Size.Height - 0.75f, Size.Width, Size.Depth, 0.75f);
		}
	}
}
