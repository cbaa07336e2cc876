/*
 * Draws a multi-tier shelf flanked by two end brackets. The shelf and both brackets are sized to
 * this product's depth and placed with the centring offsets from Shelf.
 */
namespace AlsaRo.Galrotor
{
    public class LxxTTSA : Shelf
    {
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            MultiTierShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset(), 0, 0);
            drawing.AddDrawing(MultiTierShelf.CreateDefaultDrawing(), GetLeftOffset(), 0, 0);
            // Subtracting the bracket's own width puts its right face flush with the shelf's left
            // edge.
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width, 0, 0);
        }

        protected ProductsNET.Product LeftBracket = new EndBracket();
        protected ProductsNET.Product MultiTierShelf = new MultiTierShelf();
        protected ProductsNET.Product RightBracket = new EndBracket();
    }
}
