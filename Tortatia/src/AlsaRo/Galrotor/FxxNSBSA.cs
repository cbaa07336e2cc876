/*
 * Draws a flat plain shelf with a 4.5-high plain backstop on base end brackets, above a kick
 * strip. Only the shelf and backstop sit inside the pushed context, lifted by 3.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FxxNSBSA : Shelf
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
            // The kick strip is added before the context is pushed, so the lift at 461 does not
            // apply to it.
            drawing.AddDrawing(Product.Create<KickStrip>(GetShelfWidth(), 0f, 0f).CreateDefaultDrawing(), GetLeftOffset(), 0.875f);
            drawing.PushContext();
            // A lift of 3 equals the kick strip's fixed height. There is no Slopping call, so the
            // shelf stays flat.
            drawing.Translate(0f, 0f, 3f);

            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.AddDrawing(PlainBackStop.CreateDefaultDrawing(), GetLeftOffset(), Size.Depth, PlainShelf.Size.Height);
            drawing.PopContext();

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
