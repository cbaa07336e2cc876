/*
 * Builds a shelf from a slotted universal display in under mode, sized to the shelf width, with an
 * end bracket on each side. Part sizes are set again on every drawing. The right bracket is added
 * first, then the tilted display, then the left bracket.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class AExxUD23SA : Shelf{

		protected Product LeftBracket=new EndBracket();
		protected Product RightBracket=new EndBracket();
		protected SlottedUniversalDisplay SlottedUniversalDisplay=new SlottedUniversalDisplay();
		
		public void SetDividerCount(int count) {
			SlottedUniversalDisplay.SetDividerCount(count);
		}
		
		protected override void CreateDefaultDrawing(Drawing drawing) {
			SlottedUniversalDisplay.SetUnder(true);
			SlottedUniversalDisplay.SetSize(GetShelfWidth(), Size.Depth, 0.0f);			
			LeftBracket.SetSize(0.0f, Size.Depth, 0.0f);			
			RightBracket.SetSize(0.0f, Size.Depth, 0.0f);
						
			drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset(), 0.0f, 0.0f);			
            drawing.PushContext();
			// Slopping runs inside the pushed context, so its change reaches only the display and
			// not the left bracket.
			Slopping(drawing, 0.0f, Size.Depth-6.611f, 0.0f,-23.0f);
			drawing.AddDrawing(SlottedUniversalDisplay.CreateDefaultDrawing(), GetLeftOffset(), 0.0f, 0.0f);			
			drawing.PopContext();
			// EndBracket width is always 0, so the left bracket lands exactly at GetLeftOffset().
			drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset()-LeftBracket.Size.Width, 0.0f, 0.0f);
		}
	}
}
