/*
 * Draws a zero-depth panel of the requested width and height. SetSize discards ysize and keeps the
 * depth at 0.
 */
namespace AlsaRo.Galrotor
{
    public class PlainBackStop : ProductsNET.Product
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
        }
    }
}
