/*
 * Sizes and draws the black strip under the base-bracket shelves. It keeps the caller's width,
 * fixes the depth at 0 and the height at 3, and the base shelves lift their parts by that 3.
 */
using DrawingNET;
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor
{
    public class KickStrip : Product
    {
        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = xsize;
            Size.Depth = 0f;
            Size.Height = 3f;
        }

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            // Sets black before drawing a flat box of zero depth.
            drawing.SetBackColor(Color.Black);
            drawing.DrawBox(0f, 0f, 0f, Size.Width, 0f, Size.Height);
        }
    }
}
