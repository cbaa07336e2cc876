/*
 * Models an end bracket as a zero-width part with its height fixed at 6; SetSize takes only the
 * depth and ignores both the x and z arguments.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using System.Drawing;
using AlsaRo;

namespace AlsaRo.SmartShelf
    {
    public class EndBracket : Product
        {
        public override void SetSize(float xsize, float ysize, float zsize)
            {
            Size.Width = 0;
            Size.Depth = ysize;
            Size.Height = 6;
            }
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.DrawBox(0, 0, 0, 0, Size.Depth, Size.Height);
            }
        }
    }
