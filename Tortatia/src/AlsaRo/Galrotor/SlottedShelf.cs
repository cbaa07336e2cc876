/*
 * Draws a 0.75-high board marked on its top with two rows of slots at y 1 and y Depth - 2. Each
 * slot is 1 deep, and the rows repeat at every whole unit across the width.
 */
namespace AlsaRo.Galrotor
{
    public class SlottedShelf : ProductsNET.Product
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
            for (float x = 1; x < Size.Width; x++)
            {
                drawing.DrawBox(x, 1, Size.Height, 0, 1, 0);
                drawing.DrawBox(x, Size.Depth - 2, Size.Height, 0, 1, 0);
            }
        }
    }
}
