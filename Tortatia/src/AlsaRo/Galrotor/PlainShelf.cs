/*
 * Draws a solid board of the requested width and depth. The height is fixed at 0.75, and SetSize
 * ignores zsize.
 */
namespace AlsaRo.Galrotor
{
    public class PlainShelf : ProductsNET.Product
    {
        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = xsize;
            Size.Depth = ysize;
            Size.Height = 0.75f;
        }
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            drawing.DrawBox(0, 0, 0, Size.Width, Size.Depth, Size.Height);
        }
    }
}
