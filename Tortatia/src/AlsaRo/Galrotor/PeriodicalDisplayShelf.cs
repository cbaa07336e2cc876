/*
 * Draws a single box whose depth is always 1. Width and height come from SetSize, and the
 * requested depth is ignored.
 */
namespace AlsaRo.Galrotor
{
    public class PeriodicalDisplayShelf : ProductsNET.Product
    {
        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = xsize;
            Size.Depth = 1;
            Size.Height = zsize;
        }
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            drawing.DrawBox(0, 0, 0, Size.Width, Size.Depth, Size.Height);
        }
    }
}
