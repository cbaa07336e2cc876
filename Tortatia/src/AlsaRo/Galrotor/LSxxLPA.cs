/*
 * Draws a plain shelf between two low end brackets, added as right bracket, shelf, then left
 * bracket.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LSxxLPA : Shelf {
        protected ProductsNET.Product LeftBracket = new LowEndBracket();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new LowEndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            // LowEndBracket.SetSize ignores the width and height passed here, setting width 0 and
            // height 4.8125 and keeping only Size.Depth, so LeftBracket.Size.Width is 0 below and
            // the left bracket is added exactly at GetLeftOffset().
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

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
