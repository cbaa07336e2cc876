/*
 * Draws a shelf box inset 0.625 at each end, with two flat slot marks on its top face at each
 * whole x from 1 below Width.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using System.Drawing;

namespace AlsaRo.SmartShelf
    {
    public class SlottedShelf : Product
        {
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.DrawBox(0.625f, 0, 0, Size.Width-1.25f, Size.Depth, Size.Height);
            for(var i = 1f; i < Size.Width; i++)
                {
                // One mark runs from y = 1 to 2 and the other from Depth - 2 to Depth - 1, so each
                // sits 1 in from its edge.
                drawing.DrawBox(i, 1, Size.Height, 0, 1, 0);
                drawing.DrawBox(i, Size.Depth - 2, Size.Height, 0, 1, 0);
                }
            }
        }
    }
