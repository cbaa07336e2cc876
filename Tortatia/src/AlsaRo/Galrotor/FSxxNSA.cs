/*
 * Draws a flat plain shelf between two end brackets, with a plain backstop on its back edge and no
 * slope. All four parts are resized from the current Size on each draw before they are added.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FSxxNSA : Shelf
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
            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.AddDrawing(PlainBackStop.CreateDefaultDrawing(), GetLeftOffset(), Size.Depth, PlainShelf.Size.Height);
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
