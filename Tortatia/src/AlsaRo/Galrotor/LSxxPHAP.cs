/*
 * Draws a flat plain shelf between two end brackets, plus a plexiglas periodical display shelf
 * that AddSloppedDrawing shifts by (GetLeftOffset(), -0.75, 0) and tilts by -31 about y 0.0485, z
 * -0.069. Apart from the display shelf's type, the steps match LSxxPHA and LSxxPHAP2.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LSxxPHAP : Shelf {
        protected ProductsNET.Product LeftBracket = new EndBracket();
        protected ProductsNET.Product PeriodicalDisplayPlexiglasShelf = new PeriodicalDisplayPlexiglasShelf();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            // Height is fixed at 14 and depth is passed as 0, so the display shelf's size does not
            // follow Size.Depth.
            PeriodicalDisplayPlexiglasShelf.SetSize(GetShelfWidth(), 0, 14);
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

            AddSloppedDrawing(drawing, PeriodicalDisplayPlexiglasShelf.CreateDefaultDrawing(),
                                        GetLeftOffset(), -0.75f, 0,
                                        0, 0.0485f, -0.069f, -31f);

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
