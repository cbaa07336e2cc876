/*
 * Draws a plain shelf between two work shelf brackets, with no piece shifted or tilted.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LTBxx : Shelf {
        protected ProductsNET.Product LeftBracket = new WorkShelfBracket();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new WorkShelfBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            // Unlike the other shelves here, the left bracket is added before the plain shelf; its
            // x is still GetLeftOffset() minus its own width.
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);

            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(),
                GetLeftOffset(),
                0,
                0);
        }
    }
}
