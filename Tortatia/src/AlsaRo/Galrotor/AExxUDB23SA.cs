/*
 * Works like AExxUD23SA, but stands on base end brackets, adds a kick strip at the front and
 * raises the tilted display by 3.0.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class AExxUDB23SA : Shelf {
		
		protected Product LeftBracket=new BaseEndBracket();
		protected Product RightBracket=new BaseEndBracket();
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
			// A new KickStrip spanning the shelf width is made on every drawing.
			Product KickStrip=Create<KickStrip>(GetShelfWidth(), 0.0f, 0.0f);
			// The 0.875 offset equals NOSE in BaseEndBracket.
			drawing.AddDrawing(KickStrip.CreateDefaultDrawing(), this.GetLeftOffset (), 0.875f,0.0f);
            drawing.PushContext();
			// The 3.0 lift equals the step height in BaseEndBracket's profile, and PopContext
			// removes it together with the slope.
			drawing.Translate(0.0f, 0.0f, 3.0f);
			Slopping(drawing, 0.0f, Size.Depth-6.611f, 0.0f,-23.0f);
			drawing.AddDrawing(SlottedUniversalDisplay.CreateDefaultDrawing(), GetLeftOffset(), 0.0f, 0.0f);			
			drawing.PopContext();
			drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset()-LeftBracket.Size.Width, 0.0f, 0.0f);
		}
	}
}
