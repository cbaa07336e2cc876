/*
 * Draws a fixed CD shelf between two end brackets. The parts are resized on each draw and added
 * right bracket, shelf, left bracket, with no pushed context.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FxxSDA : Shelf
    {
        protected Product FixedCDShelf = new FixedCDShelf();
        protected Product LeftBracket = new EndBracket();
        protected Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            // Only the depth reaches the brackets; the shelf also takes GetShelfWidth().
            FixedCDShelf.SetSize(GetShelfWidth(), Size.Depth, 0f);
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());
            drawing.AddDrawing(FixedCDShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
