/*
 * Draws only a flat, zero-depth panel across the full width, 3 high.
 */
namespace AlsaRo.Galrotor
{
    public class LxxX : Shelf
    {
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            drawing.DrawBox(0, 0, 0, Size.Width, 0, 3);
        }
    }
}
