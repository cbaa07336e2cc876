/*
 * Draws a shelf as three child drawings added in turn: a right end bracket, a plain shelf spanning
 * GetShelfWidth(), and a left end bracket, each placed by an x offset with y and z left at 0.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LSxxA : Shelf {
        protected ProductsNET.Product LeftBracket = new EndBracket();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(),
                GetLeftOffset(),
                0,
                0);

            // Moves the left bracket left of GetLeftOffset(), the x where the plain shelf is
            // added, by the bracket's own Size.Width.
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
