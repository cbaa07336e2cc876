/*
 * Draws a fixed CD shelf between two end brackets, with no lift, no slope and no pushed context.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FxxFDA : Shelf
    {
        protected Product FixedCDShelf = new FixedCDShelf();
        protected Product LeftBracket = new EndBracket();
        protected Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            // The shelf takes GetShelfWidth() and the shelf depth. The brackets take only the
            // depth and get zero width and height arguments.
            FixedCDShelf.SetSize(GetShelfWidth(), Size.Depth, 0f);
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());
            drawing.AddDrawing(FixedCDShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
