/*
 * Draws a front stop as a zero-depth panel of the product's height, inset 0.625 at each end, which
 * is half the frame's 1.25 bar width.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;

namespace AlsaRo.SmartShelf
    {
    public class FrontStop : Product
        {
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.DrawBox(0.625f, 0, 0, Size.Width-1.25f, 0, Size.Height);
            }
        }
    }
