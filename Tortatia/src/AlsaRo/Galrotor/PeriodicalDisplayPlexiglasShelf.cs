/*
 * Draws a box of depth 1 with one translucent light blue panel of zero depth covering its whole
 * width at y 0. The colour uses alpha 128, and SetSize ignores ysize.
 */
namespace AlsaRo.Galrotor
{
    public class PeriodicalDisplayPlexiglasShelf : ProductsNET.Product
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
            drawing.DrawBox(0, 0, 0, Size.Width, 0, Size.Height);
            drawing.PopContext();
        }
    }
}
