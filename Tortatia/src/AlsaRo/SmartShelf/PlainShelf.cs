/*
 * Draws a shelf as one box of full depth and height, trimmed 0.625 at each end; for example, width
 * 36 spans 0.625 to 35.375.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using System.Drawing;

namespace AlsaRo.SmartShelf
    {
    public class PlainShelf : Product
        {
        #region Construction

        protected override void CreateDefaultDrawing(Drawing drawing)
            {

            drawing.DrawBox(0.625f, 0, 0, Size.Width-1.25f, Size.Depth, Size.Height);
            }
        #endregion
        }
    }
