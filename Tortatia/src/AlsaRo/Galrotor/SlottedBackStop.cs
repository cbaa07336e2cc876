/*
 * Draws a zero-depth panel with a vertical slot line at each whole unit from x 1 up to below the
 * width. Each slot is 1 high and starts 2 below the top, so width 5 gives slots at 1, 2, 3 and 4.
 */
namespace AlsaRo.Galrotor
{
    public class SlottedBackStop : ProductsNET.Product
    {
        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = xsize;
            Size.Depth = 0;
            Size.Height = zsize;
        }
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            drawing.DrawBox(0, 0, 0, Size.Width, 0, Size.Height);
            for (float x = 1; x < Size.Width; x++)
            {
                drawing.DrawBox(x, 0, Size.Height - 2, 0, 0, 1);
            }
        }
    }
}
