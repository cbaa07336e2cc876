/*
 * Draws a fixed periodical display tilted by -33 between two fixed end brackets; the tilt is
 * applied inside a PushContext/PopContext pair that holds only the display.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxPF : Shelf {
        protected ProductsNET.Product FixedPeriodicDisplay = new FixedPeriodicDisplay();
        protected ProductsNET.Product LeftBracket = new FixedEndBracket();
        protected ProductsNET.Product RightBracket = new FixedEndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            // Depth is fixed at 10 rather than Size.Depth, while both brackets still take
            // Size.Depth, so any depth other than 10 gives the display and the brackets different
            // depths.
            FixedPeriodicDisplay.SetSize(GetShelfWidth(), 10f, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            drawing.PushContext();

            Slopping(drawing, 0, 0.3f, -0.4f, -33);

            drawing.AddDrawing(FixedPeriodicDisplay.CreateDefaultDrawing(),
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
