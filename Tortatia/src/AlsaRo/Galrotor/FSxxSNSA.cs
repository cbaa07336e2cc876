/*
 * Draws a plain shelf and plain backstop between two end brackets, like the flat plain variant,
 * but with Slopping applied to the shelf and backstop inside a pushed context. The brackets are
 * added before and after that context.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FSxxSNSA : Shelf
    {
        protected Product LeftBracket = new EndBracket();
        protected Product PlainBackStop = new PlainBackStop();
        protected Product PlainShelf = new PlainShelf();
        protected Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0f);
            PlainBackStop.SetSize(GetShelfWidth(), 0f, 4.5f);
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());

            drawing.PushContext();
            // Uses the same Slopping arguments as the slotted sloped shelf, so the plain and
            // slotted versions tilt alike.
            Slopping(drawing, 0f, Size.Depth - 0.472f, 0.021f, -5.1f);
            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.AddDrawing(PlainBackStop.CreateDefaultDrawing(), GetLeftOffset(), Size.Depth, PlainShelf.Size.Height);
            drawing.PopContext();

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
