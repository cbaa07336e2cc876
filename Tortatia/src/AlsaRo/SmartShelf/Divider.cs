/*
 * Models a divider as a zero-width part: SetSize keeps only the depth and height and ignores x,
 * and the drawing is one box whose width argument is 0.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;

namespace AlsaRo.SmartShelf
    {
    public class Divider : Product
        {
        public override void SetSize(float xsize, float ysize, float zsize)
            {
            Size.Width = 0;
            Size.Depth = ysize;
            Size.Height = zsize;
            }
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.DrawBox(0, 0, 0, 0, Size.Depth, Size.Height);
            }
        }
    }
