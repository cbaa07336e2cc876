/*
 * Draws a back stop panel inset 0.625 at each end, marked by a slot line at each whole x from 1
 * below Width; Width 4 gives slots at 1, 2 and 3.
 */
using ProductsNET;
using DrawingNET;
using System.Drawing;

namespace AlsaRo.SmartShelf
    {
    public class SlottedBackStop : Product
        {
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.DrawBox(0.625f, 0, 0, Size.Width - 1.25f, 0, Size.Height);
            for (var i = 1f; i < Size.Width; i++)
                {
                // Each slot is a 1-high line starting 2 below the top.
                drawing.DrawBox(i, 0, Size.Height-2, 0, 0, 1f);
                }
            }
        }
    }
