/*
 * Draws the base form of LxxPF: a kick strip at y 0.875, then a fixed periodical display raised by
 * 3 in z and tilted by -33 about y 0.3, z -0.4, all between two base fixed end brackets.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxPFBA : Shelf {
        protected ProductsNET.Product FixedPeriodicDisplay = new FixedPeriodicDisplay();
        protected ProductsNET.Product LeftBracket = new BaseFixedEndBracket();
        protected ProductsNET.Product RightBracket = new BaseFixedEndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            FixedPeriodicDisplay.SetSize(GetShelfWidth(), 10f, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            drawing.AddDrawing(ProductsNET.Product.Create<KickStrip>(GetShelfWidth(), 0, 0).CreateDefaultDrawing(),
                GetLeftOffset(),
                0.875f,
                0);

            drawing.PushContext();

            // Translate is called before Slopping, the same order the other base shelves use, and
            // both act on the display but not on the kick strip or the brackets.
            drawing.Translate(0, 0, 3f);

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
