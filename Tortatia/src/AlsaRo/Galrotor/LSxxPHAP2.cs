/*
 * Draws a plain shelf, flat, between two end brackets, plus a PeriodicalDisplayPlexiglas2Shelf
 * added through AddSloppedDrawing with the -0.75 y shift and a -31 tilt about y 0.0485, z -0.069.
 * The order is right bracket, plain shelf, slopped display shelf, then left bracket, so the
 * brackets and the plain shelf stay outside the tilt.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LSxxPHAP2 : Shelf {
        protected ProductsNET.Product LeftBracket = new EndBracket();
        protected ProductsNET.Product PeriodicalDisplayPlexiglas2Shelf = new PeriodicalDisplayPlexiglas2Shelf();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            // Width follows GetShelfWidth(), while depth is passed as 0 and height as 14 whatever
            // Size.Depth is.
            PeriodicalDisplayPlexiglas2Shelf.SetSize(GetShelfWidth(), 0, 14);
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

            AddSloppedDrawing(drawing, PeriodicalDisplayPlexiglas2Shelf.CreateDefaultDrawing(),
                                        GetLeftOffset(), -0.75f, 0,
                                        0, 0.0485f, -0.069f, -31f);

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
