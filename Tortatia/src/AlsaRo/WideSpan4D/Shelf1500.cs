/*
 * Draws a shelf 3 high from z = 0, trimmed 1 at each end to clear the 2-wide uprights.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;

namespace AlsaRo.WideSpan4D
    {
    public class Shelf1500 : Product
        {
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.DrawBox( 1, 0, 0, Size.Width-2, Size.Depth, 3);
            }
        }
    }
