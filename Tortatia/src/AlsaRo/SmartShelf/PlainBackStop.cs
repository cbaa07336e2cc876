/*
 * Draws a back stop as a zero-depth panel of the product's height, inset 0.625 at each end.
 */
using ProductsNET;
using DrawingNET;
using System.Drawing;

namespace AlsaRo.SmartShelf
    {
    public class PlainBackStop : Product
        {
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.DrawBox(0.625f, 0, 0, Size.Width-1.25f, 0, Size.Height);
            }
        }
    }
