/*
 * Draws an under-style universal display on a kick strip, between two base end brackets. Only the
 * display is raised and tilted, inside a pushed context, so the kick strip and brackets stay
 * untransformed.
 */
namespace AlsaRo.Galrotor
{
    public class LxxUD23BSA : Shelf
    {
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            PlainUniversalDisplay.SetUnder(true);
            PlainUniversalDisplay.SetSize(GetShelfWidth(), Size.Depth, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset(), 0, 0);
            // The kick strip is created at shelf width and drawn at the shelf's left offset, at y
            // 0.875.
            drawing.AddDrawing(ProductsNET.Product.Create<KickStrip>(GetShelfWidth(), 0, 0).CreateDefaultDrawing(), GetLeftOffset(), 0.875f, 0);
            drawing.PushContext();
            drawing.Translate(0, 0, 3);
            // Lifted by 3 first, then tilted -23 degrees about the X axis through y = Depth -
            // 6.611.
            Slopping(drawing, 0, Size.Depth - 6.611f, 0, -23);
            drawing.AddDrawing(PlainUniversalDisplay.CreateDefaultDrawing(), GetLeftOffset(), 0, 0);
            drawing.PopContext();
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width, 0, 0);
        }
        protected ProductsNET.Product LeftBracket = new BaseEndBracket();
        protected PlainUniversalDisplay PlainUniversalDisplay = new PlainUniversalDisplay();
        protected ProductsNET.Product RightBracket = new BaseEndBracket();
    }
}
