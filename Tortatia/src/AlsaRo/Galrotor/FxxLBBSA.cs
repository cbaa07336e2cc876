/*
 * Draws a flat plain shelf with a low plain backstop on base end brackets, above a kick strip. The
 * shelf and backstop are lifted by 3 inside a pushed context; the brackets and kick strip are
 * added outside it.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FxxLBBSA : Shelf
    {
        protected Product LeftBracket = new BaseEndBracket();
        protected Product PlainBackStop = new PlainBackStop();
        protected Product PlainShelf = new PlainShelf();
        protected Product RightBracket = new BaseEndBracket();

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0f);
            // The backstop height here is 1.531, against 4.5 on the other plain-backstop shelves.
            PlainBackStop.SetSize(GetShelfWidth(), 0f, 1.531f);
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());
            drawing.AddDrawing(Product.Create<KickStrip>(GetShelfWidth(), 0f, 0f).CreateDefaultDrawing(), GetLeftOffset(), 0.875f);

            drawing.PushContext();
            // The lift matches the kick strip's fixed height of 3. With no Slopping call, the
            // shelf stays flat.
            drawing.Translate(0f, 0f, 3f);
            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.AddDrawing(PlainBackStop.CreateDefaultDrawing(), GetLeftOffset(), Size.Depth, PlainShelf.Size.Height);
            drawing.PopContext();
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
