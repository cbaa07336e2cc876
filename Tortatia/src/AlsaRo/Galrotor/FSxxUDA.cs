/*
 * Draws one slotted universal display in under mode between two end brackets, sloped inside a
 * pushed context. SetDividerCount forwards straight to the display, so the count is kept on the
 * display object and not on this shelf.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FSxxUDA : Shelf
    {
        protected Product LeftBracket = new EndBracket();
        protected Product RightBracket = new EndBracket();
        protected SlottedUniversalDisplay SlottedUniversalDisplay = new SlottedUniversalDisplay();

        public void SetDividerCount(int count)
        {
            SlottedUniversalDisplay.SetDividerCount(count);
        }

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            // SetUnder(true) is called again on every draw, before sizing, so this shelf always
            // draws the display in under mode.
            SlottedUniversalDisplay.SetUnder(true);
            SlottedUniversalDisplay.SetSize(GetShelfWidth(), Size.Depth, 0f);
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());

            drawing.PushContext();
            // Uses a depth offset of 6.611 and a slope argument of -35, against 0.472 and -5.1 on
            // the plain and slotted sloped shelves.
            Slopping(drawing, 0f, Size.Depth - 6.611f, 0f, -35f);
            drawing.AddDrawing(SlottedUniversalDisplay.CreateDefaultDrawing(), GetLeftOffset());
            drawing.PopContext();

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
