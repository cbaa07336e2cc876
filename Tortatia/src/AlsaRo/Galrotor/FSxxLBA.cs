/*
 * Draws a plain shelf between two end brackets with a 1.531-high plain back stop, adding the right
 * bracket first and the left bracket last.
 */
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class FSxxLBA : Shelf {
		protected Product LeftBracket=new EndBracket();
		protected Product PlainBackStop=new PlainBackStop();
		protected Product PlainShelf=new PlainShelf();
		protected Product RightBracket=new EndBracket();
		
		protected override void CreateDefaultDrawing(Drawing drawing) {
			PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0.0f);
			// The back stop gets zero depth and is placed at y = Size.Depth on top of the shelf's
			// height.
			PlainBackStop.SetSize(GetShelfWidth(), 0.0f, 1.531f);
			LeftBracket.SetSize(0.0f, Size.Depth, 0.0f);			
			RightBracket.SetSize(0.0f, Size.Depth, 0.0f);
			drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset(), 0.0f, 0.0f);
			drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(), GetLeftOffset(), 0.0f, 0.0f);
			drawing.AddDrawing(PlainBackStop.CreateDefaultDrawing(), GetLeftOffset(), Size.Depth, PlainShelf.Size.Height);
			drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset()-LeftBracket.Size.Width, 0.0f, 0.0f);
		}
	}
}
