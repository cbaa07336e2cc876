/*
 * Draws 4-high foam pads, each 2 wide, stepping 3 apart from the right end towards x = 0.
 */
using ProductsNET;
using DrawingNET;
using System.Drawing;

namespace AlsaRo.SmartShelf
    {
    public class GunRackBackFoam : Product
        {
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            var x = Size.Width - 4;
            var y = 0f;

            // Width 12 gives x = 8, 5 and 2, so pads are drawn at 8.25, 5.25 and 2.25; any width
            // under 4 draws no pads.
            while(x >= 0)
                {
                drawing.DrawBox(x + 0.25f, y, 0, 2, Size.Depth, 4 );
                x = x - 3;
                }
            }
        }
    }
