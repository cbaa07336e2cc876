/*
 * Draws a black kick strip as a zero-depth panel inset 0.625 at each end; SetSize keeps the given
 * width and height and forces depth 0.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using System.Drawing;

namespace AlsaRo.SmartShelf
    {
    public class KickStrip : Product
        {
        public override void SetSize(float xsize, float ysize, float zsize)
            {
            Size.Width = xsize;
            Size.Depth = 0;         // Depth is controlled by its home section
            Size.Height = zsize;
            }
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.SetBackColor(Color.Black);
            drawing.DrawBox(0.625f, 0, 0, Size.Width-1.25f, 0, Size.Height);
            }
        }
    }
