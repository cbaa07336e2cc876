/*
 * Draws a reference shelf as one solid box from the origin; SetSize keeps the width and depth but
 * always forces height 0.75, ignoring the z argument.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;

namespace AlsaRo.SmartShelf
    {
    public class ReferenceShelf : Product
        {
        public override void SetSize(float xsize, float ysize, float zsize)
            {
            Size.Width = xsize;
            Size.Depth = ysize;
            Size.Height = 0.75f;
            }
        #region Construction

        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.DrawBox(0f, 0, 0, Size.Width, Size.Depth, Size.Height);
            }
        #endregion
        }
    }
