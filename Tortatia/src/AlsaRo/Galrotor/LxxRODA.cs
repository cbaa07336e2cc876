/*
 * Draws two horizontal dowels spanning GetShelfWidth() between two rod brackets, with no shelf
 * board. DrawDowel draws each dowel as a 0.5 by 0.5 box centred on the given y and z, setting
 * DarkGray between PushContext and PopContext.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxRODA : Shelf {
        private const float DOWEL_RADIUS = 0.25f;

        protected ProductsNET.Product LeftBracket = new RodBracket();
        protected ProductsNET.Product RightBracket = new RodBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            // The dowels are centred at (Size.Depth - 6.17, 4.03) and (Size.Depth - 8.48, 5.38);
            // with a depth of 12, the first box spans y 5.58 to 6.08 and z 3.78 to 4.28.
            DrawDowel(drawing, 0, Size.Depth - 6.17f, 4.03f);
            DrawDowel(drawing, 0, Size.Depth - 8.48f, 5.38f);

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }

        private void DrawDowel(DrawingNET.Drawing drawing, float x, float y, float z) {
            drawing.PushContext();
            drawing.SetBackColor(Color.DarkGray);
            drawing.DrawBox(GetLeftOffset() + x, y - DOWEL_RADIUS, z - DOWEL_RADIUS, GetShelfWidth(), 0.5f, 0.5f);
            drawing.PopContext();
        }
    }
}
