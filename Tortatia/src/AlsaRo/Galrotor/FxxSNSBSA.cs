/*
 * Draws a plain shelf and 4.5-high plain backstop on base end brackets, above a kick strip, lifted
 * by 3 and then sloped. Both transforms sit inside one pushed context, so the brackets and kick
 * strip outside it are not moved.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FxxSNSBSA : Shelf
    {
        protected Product LeftBracket = new BaseEndBracket();
        protected Product PlainBackStop = new PlainBackStop();
        protected Product PlainShelf = new PlainShelf();
        protected Product RightBracket = new BaseEndBracket();

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0f);
            PlainBackStop.SetSize(GetShelfWidth(), 0f, 4.5f);
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());
            drawing.AddDrawing(Product.Create<KickStrip>(GetShelfWidth(), 0f, 0f).CreateDefaultDrawing(), GetLeftOffset(), 0.875f);
            drawing.PushContext();
            // The lift of 3 matches the kick strip height and is applied before the slope.
            drawing.Translate(0f, 0f, 3f);

            // Uses the same Slopping arguments as the slotted base sloped shelf.
            Slopping(drawing, 0f, Size.Depth - 0.472f, 0.021f, -5.1f);
            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.AddDrawing(PlainBackStop.CreateDefaultDrawing(), GetLeftOffset(), Size.Depth, PlainShelf.Size.Height);
            drawing.PopContext();
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
