/*
 * Draws a flat plain shelf between two end brackets, plus a periodical display shelf placed by
 * AddSloppedDrawing with a -31 tilt. The display shelf is sized with width GetShelfWidth(), depth
 * 0 and height 14, so unlike the plain shelf it does not follow Size.Depth. The brackets are added
 * outside the slopped drawing, the right one first and the left one last.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LSxxPHA : Shelf {
        protected ProductsNET.Product LeftBracket = new EndBracket();
        protected ProductsNET.Product PeriodicalDisplayShelf = new PeriodicalDisplayShelf();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            PeriodicalDisplayShelf.SetSize(GetShelfWidth(), 0, 14);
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

            // Shift GetLeftOffset(), -0.75, 0, then tilt -31 about y 0.0485, z -0.069; x offset
            // is GetLeftOffset() here, as in the plexiglas variants.
            AddSloppedDrawing(drawing, PeriodicalDisplayShelf.CreateDefaultDrawing(),
                                        GetLeftOffset(), -0.75f, 0,
                                        0, 0.0485f, -0.069f, -31f);

            // The left bracket is moved left by its own width, so it ends at GetLeftOffset(),
            // where the plain shelf begins.
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
