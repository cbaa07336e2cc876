/*
 * Draws a single box at the origin with width Size.Width, depth 0 and height 3.
 */
namespace AlsaRo.Galrotor {
    public class LxxRX : Shelf {
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            drawing.DrawBox(0, 0, 0, Size.Width, 0, 3);
        }
    }
}
