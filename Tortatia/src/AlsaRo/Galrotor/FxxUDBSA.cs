/*
 * Draws one slotted universal display in under mode on base end brackets, above a kick strip.
 * Inside a pushed context the display is lifted by 3 and then sloped. SetDividerCount writes
 * straight to the display object.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FxxUDBSA : Shelf
    {
        protected Product LeftBracket = new BaseEndBracket();
        protected Product RightBracket = new BaseEndBracket();
        protected SlottedUniversalDisplay SlottedUniversalDisplay = new SlottedUniversalDisplay();

        public void SetDividerCount(int count)
        {
            SlottedUniversalDisplay.SetDividerCount(count);
        }

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            // Under mode is set on every draw, before sizing.
            SlottedUniversalDisplay.SetUnder(true);
            SlottedUniversalDisplay.SetSize(GetShelfWidth(), Size.Depth, 0f);
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());
            drawing.AddDrawing(Product.Create<KickStrip>(GetShelfWidth(), 0f, 0f).CreateDefaultDrawing(), GetLeftOffset(), 0.875f);
            drawing.PushContext();
            drawing.Translate(0f, 0f, 3f);

            // Uses the same 6.611 depth offset and -35 slope argument as the end-bracket
            // under-display shelf, added after the lift of 3.
            Slopping(drawing, 0f, Size.Depth - 6.611f, 0f, -35f);
            drawing.AddDrawing(SlottedUniversalDisplay.CreateDefaultDrawing(), GetLeftOffset());
            drawing.PopContext();
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
