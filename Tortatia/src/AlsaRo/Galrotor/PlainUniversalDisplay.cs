/*
 * Draws an L-shaped display from a base plate and a back panel, each 0.75 thick, at a fixed depth
 * of 5.548 and height of 8.048. SetUnder switches both parts to DrawBoxUnder and draws them in
 * reverse order.
 */
namespace AlsaRo.Galrotor
{
    public class PlainUniversalDisplay : ProductsNET.Product
    {
        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = xsize;
            Size.Depth = 5.548f;
            Size.Height = 8.048f;
        }

        public void SetUnder(bool value)
        {
            Under = value;
        }

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            if (Under)
            {
                // The back panel starts at y = Depth, just past the base's back edge, and at z
                // 0.75, the base's thickness.
                drawing.DrawBoxUnder(0, Size.Depth, DEPTH, Size.Width, DEPTH, Size.Height);
                drawing.DrawBoxUnder(0, 0, 0, Size.Width, Size.Depth, DEPTH);

            }
            else
            {
                drawing.DrawBox(0, 0, 0, Size.Width, Size.Depth, DEPTH);
                drawing.DrawBox(0, Size.Depth, DEPTH, Size.Width, DEPTH, Size.Height);
            }
        }

        private const float DEPTH = 0.75f;
        private bool Under;
    }
}
