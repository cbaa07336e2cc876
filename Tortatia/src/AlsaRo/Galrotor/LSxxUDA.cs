/*
 * Draws a universal display, with SetUnder(true) applied on each call, tilted by -35 between two
 * untilted end brackets; apart from the angle, the steps match LSxxUD23A.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LSxxUDA : Shelf {
        protected ProductsNET.Product LeftBracket = new EndBracket();
        protected PlainUniversalDisplay PlainUniversalDisplay = new PlainUniversalDisplay();
        protected ProductsNET.Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainUniversalDisplay.SetUnder(true);
            PlainUniversalDisplay.SetSize(GetShelfWidth(), Size.Depth, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            drawing.PushContext();

            // The tilt is about y = Size.Depth - 6.611, as in LSxxUD23A, so with a depth of 10
            // that point is y 3.389.
            Slopping(drawing, 0, Size.Depth - 6.611f, 0, -35);

            drawing.AddDrawing(PlainUniversalDisplay.CreateDefaultDrawing(),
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
