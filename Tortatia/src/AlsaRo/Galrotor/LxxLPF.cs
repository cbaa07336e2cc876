/*
 * Draws a FixedPeriodicDisplay3 tilted by -65 between two fixed periodic brackets, with no plain
 * shelf. AddSloppedDrawing places it with a shift of (GetLeftOffset(), 0, 3.8) and a tilt about y
 * -0.5, z 0.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxLPF : Shelf {
        protected ProductsNET.Product LeftBracket = new FixedPeriodicBracket();
        protected ProductsNET.Product Periodic = new FixedPeriodicDisplay3();
        protected ProductsNET.Product RightBracket = new FixedPeriodicBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            // The display takes the full Size.Depth, unlike the fixed periodic display in LxxPF,
            // which is sized with depth 10.
            Periodic.SetSize(GetShelfWidth(), Size.Depth, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            AddSloppedDrawing(drawing, Periodic.CreateDefaultDrawing(),
                                        GetLeftOffset(), 0, 3.8f,
                                        0, -0.5f, 0, -65f);

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
               GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
