/*
 * Draws a flat plain shelf between two end brackets, plus a hinged periodical shelf that is
 * shifted and tilted by -31. Only the hinged shelf is added inside the PushContext/PopContext
 * pair, after the Translate and Slopping calls, so the plain shelf and both brackets take neither.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LSxxBRMA : Shelf {
        protected ProductsNET.Product HingedPeriodicalDisplayShelf = new HingedPeriodicalDisplayShelf();
        protected ProductsNET.Product LeftBracket = new EndBracket();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            // Depth is passed as 0 and height as 12, so the hinged shelf's size does not follow
            // Size.Depth.
            HingedPeriodicalDisplayShelf.SetSize(GetShelfWidth(), 0, 12f);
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

            drawing.PushContext();

            // The -0.75 y shift, the 0.0485 and -0.069 tilt point and the -31 angle are the same
            // values other shelves pass to AddSloppedDrawing.
            drawing.Translate(0, -0.75f, 0);
            Slopping(drawing, 0, 0.0485f, -0.069f, -31);

            drawing.AddDrawing(HingedPeriodicalDisplayShelf.CreateDefaultDrawing(),
                GetLeftOffset(),
                0,
                0);

            drawing.PopContext();

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
