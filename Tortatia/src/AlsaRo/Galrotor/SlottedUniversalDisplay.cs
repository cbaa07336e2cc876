/*
 * Draws an L-shaped display from a base plate and a back panel, both 0.75 thick, at a fixed depth
 * of 5.548 and height of 8.048, with slot rows and media dividers. Slots run across the base at
 * two depths and across the back panel at two heights. Dividers, three by default, stand at
 * positions from ShelfService.GetDividerPositions. SetUnder switches to DrawBoxUnder, drawing the
 * back, its slots and the dividers first and the base last.
 */
namespace AlsaRo.Galrotor
{
    public class SlottedUniversalDisplay : ProductsNET.Product
    {
        public void SetDividerCount(int count)
        {
            DividerCount = count;
        }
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
                drawing.DrawBoxUnder(0, Size.Depth, DEPTH, Size.Width, DEPTH, Size.Height);
                DrawSlots(drawing, 0, Size.Depth, Size.Height - 2, 0, 0, 1f);
                DrawSlots(drawing, 0, Size.Depth, 1.75f, 0, 0, 1f);
                foreach(var divider in ShelfService.GetDividerPositions(Size.Width, DividerCount))
                {
                    // Each divider is placed at y = Depth, against the back panel, and raised 0.75
                    // to stand on the base.
                    drawing.AddDrawing(ProductsNET.Product.Create<MediaDivider>(0, Size.Depth, 0).CreateDefaultDrawing(), divider, Size.Depth, DEPTH);
                }
                DrawSlots(drawing, 0, 1, DEPTH, 0, 1f, 0);
                DrawSlots(drawing, 0, Size.Depth - 2, DEPTH, 0, 1f, 0);
                drawing.DrawBoxUnder(0, 0, 0, Size.Width, Size.Depth, DEPTH);
            }
            else
            {
                drawing.DrawBox(0, 0, 0, Size.Width, Size.Depth, DEPTH);
                drawing.DrawBox(0, Size.Depth, DEPTH, Size.Width, DEPTH, Size.Height);
                DrawSlots(drawing, 0, 1, DEPTH, 0, 1f, 0);
                DrawSlots(drawing, 0, Size.Depth - 2, DEPTH, 0, 1f, 0);
                DrawSlots(drawing, 0, Size.Depth, Size.Height - 2, 0, 0, 1f);
                DrawSlots(drawing, 0, Size.Depth, 1.75f, 0, 0, 1f);
                foreach (var divider in ShelfService.GetDividerPositions(Size.Width, DividerCount))
                {
                    drawing.AddDrawing(ProductsNET.Product.Create<MediaDivider>(0, Size.Depth, 0).CreateDefaultDrawing(), divider, Size.Depth, DEPTH);
                }
            }
        }

        /// <summary>
        /// Slots start 1 past x and repeat at each whole unit while the offset stays below
        /// Size.Width; width 4 and x 0 put them at 1, 2 and 3.
        /// </summary>
        protected void DrawSlots(DrawingNET.Drawing drawing, float x, float y, float z, float xsize, float ysize, float zsize)
        {
            for (float xx = 1; xx < Size.Width; xx++)
            {
                drawing.DrawBox(x + xx, y, z, xsize, ysize, zsize);
            }
        }

        private const float DEPTH = 0.75f;
        private bool Under;
        /// <summary>
        /// This is the count used when SetDividerCount is never called.
        /// </summary>
        private int DividerCount = 3;
    }
}
