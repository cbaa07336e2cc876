/*
 * Builds a slotted shelf between two end brackets, with a 4.5-high slotted back stop and evenly
 * spaced dividers, 3 at height 6.0 by default. Part sizes are set on every drawing, so the setters
 * take effect at the next CreateDefaultDrawing.
 */
using System.Collections;
using System.Drawing;
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor {
	public class FSxxA : Shelf {

		private int DividerCount=3;
		private float DividerHeight=6.0f;
		protected Product LeftBracket=new EndBracket();
		protected Product RightBracket=new EndBracket();
		protected Product SlottedBackStop=new SlottedBackStop();
		protected Product SlottedShelf=new SlottedShelf();
		
		public void SetDividerCount(int count) {
			DividerCount=count;
		}		
		public void SetDividerHeight(float height) {
			DividerHeight=height;
		}
		
		protected override void CreateDefaultDrawing(Drawing drawing) {
			SlottedShelf.SetSize(GetShelfWidth(), Size.Depth, 0.0f);
			SlottedBackStop.SetSize(GetShelfWidth(), 0.0f, 4.5f);
			LeftBracket.SetSize(0.0f, Size.Depth, 0.0f);			
			RightBracket.SetSize(0.0f, Size.Depth, 0.0f);
			drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset(), 0.0f, 0.0f);
			drawing.AddDrawing(SlottedShelf.CreateDefaultDrawing(), GetLeftOffset(), 0.0f, 0.0f);
			// The back stop sits at the rear edge (y = Size.Depth), on top of the shelf's height.
			drawing.AddDrawing(SlottedBackStop.CreateDefaultDrawing(), GetLeftOffset(), Size.Depth, SlottedShelf.Size.Height);
			
			// Positions come from the full Size.Width, not GetShelfWidth(), and are used as
			// absolute x with no left offset; each divider is a new instance standing on the
			// shelf.
			var dividerPositions = ShelfService.GetDividerPositions(Size.Width, DividerCount);
			foreach(float dividerPosition in dividerPositions) {
				Product divider=Create<Divider>(0.0f, Size.Depth, DividerHeight);
				drawing.AddDrawing(divider.CreateDefaultDrawing(), dividerPosition, 0.0f, SlottedShelf.Size.Height);
			}
			drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset()-LeftBracket.Size.Width, 0.0f, 0.0f);
		}
	}
}
