/*
 * Draws two UABracket pieces at the centring offsets, each with the product's depth. Unless
 * ShowWoodTop(false) was called, it also draws a top board 1.1875 thick that spans the full width
 * and extends 2 beyond the depth.
 */
namespace AlsaRo.Galrotor
{
    public class TopLaminated : Shelf
    {
        protected ProductsNET.Product LeftBracket = new UABracket();
        protected ProductsNET.Product RightBracket = new UABracket();
        protected bool WoodTopVisible = true;


        public void ShowWoodTop(bool show)
        {
            WoodTopVisible = show;
        }

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset(), 0, 0);
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width, 0, 0);
            if (WoodTopVisible)
            {
                drawing.DrawBox(0, 0, 0, Size.Width, Size.Depth + 2, 1.1875f);
            }
        }
    }
}
