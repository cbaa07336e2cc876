/*
 * Draws a plain shelf between two UABracket pieces. Each piece is given this product's depth, and
 * the shelf is centred by the Shelf offsets.
 */
namespace AlsaRo.Galrotor
{
    public class LxxUA : Shelf
    {
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset(), 0, 0);
            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(), GetLeftOffset(), 0, 0);
            // UABracket.SetSize forces a width of 0.1 whatever is passed, so this bracket starts
            // 0.1 to the left of the shelf's left edge.
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width, 0, 0);
        }
        protected ProductsNET.Product LeftBracket = new UABracket();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new UABracket();
    }
}
