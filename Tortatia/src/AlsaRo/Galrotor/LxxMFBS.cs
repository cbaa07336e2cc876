/*
 * Draws a cassette display shelf between two fixed end brackets, added through AddSloppedDrawing
 * with a shift of (GetLeftOffset(), 0, 7.7) and a tilt about y 7.9, z 0.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxMFBS : Shelf {
        protected ProductsNET.Product CassetteDisplayShelf = new CassetteDisplayShelf();
        protected ProductsNET.Product LeftBracket = new FixedEndBracket();
        protected ProductsNET.Product RightBracket = new FixedEndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            CassetteDisplayShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            // The angle is +57, the opposite sign to the negative tilts the other shelves use, and
            // the shelf's depth follows Size.Depth.
            AddSloppedDrawing(drawing, CassetteDisplayShelf.CreateDefaultDrawing(),
                    GetLeftOffset(), 0, 7.7f,
                    0, 7.9f, 0, 57f);

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
