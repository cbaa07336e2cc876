/*
 * Sizes and draws a single box whose depth is fixed.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class HingedPeriodicalDisplayShelf : Product
    {
        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = xsize;
            // Ignores ysize: every instance is 1 deep, whatever depth the caller passes.
            Size.Depth = 1f;
            Size.Height = zsize;
        }

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            drawing.DrawBox(0f, 0f, 0f, Size.Width, Size.Depth, Size.Height);
        }
    }
}
