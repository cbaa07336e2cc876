/*
 * Draws a fixed CD shelf on base end brackets, above a kick strip. The shelf alone sits in a
 * pushed context lifted by 3; the brackets and kick strip are added outside it.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FxxSDBSA : Shelf
    {
        protected Product FixedCDShelf = new FixedCDShelf();
        protected Product LeftBracket = new BaseEndBracket();
        protected Product RightBracket = new BaseEndBracket();

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            FixedCDShelf.SetSize(GetShelfWidth(), Size.Depth, 0f);
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());
            drawing.AddDrawing(Product.Create<KickStrip>(GetShelfWidth(), 0f, 0f).CreateDefaultDrawing(), GetLeftOffset(), 0.875f);
            drawing.PushContext();
            // Lifts the shelf by the kick strip's fixed height of 3. There is no Slopping call.
            drawing.Translate(0f, 0f, 3f);
            drawing.AddDrawing(FixedCDShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.PopContext();
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
