/*
 * Draws an open drawer from thin boxes: a 0.25 floor, a back wall, two 0.5-wide side walls, a
 * zero-depth front 2.5 high, and evenly spaced dividers whose count is set by the constructor.
 * SetSize stores height 0, while the drawn height is fixed.
 */
using DrawingNET;

namespace AlsaRo.Galrotor
{
    public class SlidingDrawer : ProductsNET.Product
    {
        public SlidingDrawer(int dividerCount)
        {
            DividerCount = dividerCount;
        }

        public override void SetSize(float width, float depth, float height)
        {
            Size.Width = width;
            Size.Depth = depth;
            Size.Height = 0;
        }

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            drawing.DrawBox(0, 0, 0, Size.Width, Size.Depth, 0.25f);
            drawing.DrawBox(0.5f, Size.Depth - 0.25f, 0.25f, Size.Width - 1, 0.25f, 2.25f);
            drawing.DrawBox(Size.Width-0.5f, 0, 0.25f, 0.5f, Size.Depth, 2.25f);



            RenderDividers(drawing);


            drawing.DrawBox(0, 0, 0.25f, 0.5f, Size.Depth, 2.25f);
            drawing.DrawBox(0, 0, 0, Size.Width, 0, 2.5f);
        }

        private void RenderDividers(DrawingNET.Drawing drawing)
        {
            if (DividerCount == 0)
            {
                return;
            }

            // The spacing splits the width into DividerCount + 1 gaps: width 20 with 3 dividers
            // gives x 5, 10 and 15.
            float xx = Size.Width / (DividerCount + 1);
            float x = xx;

            while (x < Size.Width)
            {
                drawing.DrawBox(x, 0.25f, 0.25f, 0, Size.Depth - 0.5f, 2.25f);
                x += xx;
            }
        }


        protected int DividerCount;
    }
}
