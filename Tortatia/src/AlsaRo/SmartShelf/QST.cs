/*
 * Draws a plain shelf with a wire book option; the shelf takes this product's size on each
 * drawing, and the wire books are added before it.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.SmartShelf {

	public class QST : Product {
		
		public WireBookGroup WireBookOption;
		private readonly Product Shelf=new PlainShelf();		
		
		public QST () {
			WireBookOption=new WireBookGroup(this);
		}
		
		protected override void CreateDefaultDrawing(Drawing drawing) {			
			Shelf.SetSize(Size.Width, Size.Depth, Size.Height); // Shelf
	
			drawing.AddDrawing(WireBookOption.CreateDefaultDrawing()); // Wire Book Option		
			drawing.AddDrawing(Shelf.CreateDefaultDrawing()); // Shelf
		}
	}
}
