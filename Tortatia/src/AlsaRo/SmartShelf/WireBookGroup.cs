/*
 * Places a configured number of wire books evenly across a shelf's width, each sized to the
 * shelf's depth.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.SmartShelf {
	public class WireBookGroup {
		private readonly Product Shelf;
		private int Count;
		private bool HasOption;
		private string Type;
		
		public WireBookGroup (Product shelf) {
			Shelf=shelf;
		}
		
		public void Configure(bool exists, int count, string type) {
			HasOption=exists;
			// Count is 0 when the option is off, so no books are drawn.
			Count=exists?count:0;
			Type=type;
		}
		
		public Drawing CreateDefaultDrawing () {
			Drawing drawing=new Drawing();
			
			for(int index=1; index<=Count; index++) {
				// Books are evenly spaced between the ends: width 48 with count 3 gives 12, 24 and
				// 36.
				float position=Shelf.Size.Width/(Count+1)*index;
				drawing.AddDrawing(CreateWireBook().CreateDefaultDrawing(), position, 0.0f, 0.0f);
			}
			
			return drawing;
		}
		
		private IProduct2 CreateWireBook() {
			// Only "V" selects WireBookV; any other type, null included, gives WireBookW.
			switch(Type) {
				case ("V"):
					return Product.Create<WireBookV>(0.0f, Shelf.Size.Depth, 0.0f);
				case ("W"):
					return Product.Create<WireBookW>(0.0f, Shelf.Size.Depth, 0.0f);
				default:
					return Product.Create<WireBookW>(0.0f, Shelf.Size.Depth, 0.0f);
			}			
		}
	}
}
