/*
 * Draws a box of depth 1, then two translucent light blue panels along y 0, each half the width
 * and of zero depth. The panels sit side by side: width 30 gives one from 0 to 15 and one from 15
 * to 30.
 */
namespace AlsaRo.Galrotor
{
    public class PeriodicalDisplayPlexiglas2Shelf : ProductsNET.Product
    {
        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = xsize;
            Size.Depth = 1;
            Size.Height = zsize;
        }
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            drawing.DrawBox(0, 0, 0, Size.Width, Size.Depth, Size.Height);

            drawing.PushContext();
            drawing.SetBackColor(System.Drawing.Color.FromArgb(128, System.Drawing.Color.LightBlue));
            drawing.DrawBox(0, 0, 0, Size.Width / 2, 0, Size.Height);
            drawing.DrawBox(Size.Width / 2, 0, 0, Size.Width / 2, 0, Size.Height);
            drawing.PopContext();
        }
    }
}
