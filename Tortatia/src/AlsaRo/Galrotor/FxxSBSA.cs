/*
 * Draws a sloped slotted shelf with backstop and dividers on base end brackets, above a kick
 * strip. Inside one pushed context, the parts are first lifted by 3 and then sloped, so the shelf,
 * backstop and dividers all share both transforms. Divider count and height are read at draw time.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FxxSBSA : Shelf
    {
        /// <summary>
        /// Defaults are three dividers, 6 high. The setters store any value unchecked.
        /// </summary>
        private int DividerCount = 3;
        private float DividerHeight = 6f;

        protected Product LeftBracket = new BaseEndBracket();
        protected Product RightBracket = new BaseEndBracket();
        protected Product SlottedBackStop = new SlottedBackStop();
        protected Product SlottedShelf = new SlottedShelf();

        public void SetDividerCount(int count)
        {
            DividerCount = count;
        }

        public void SetDividerHeight(float height)
        {
            DividerHeight = height;
        }

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            SlottedShelf.SetSize(GetShelfWidth(), Size.Depth, 0f);
            SlottedBackStop.SetSize(GetShelfWidth(), 0f, 4.5f);
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());
            drawing.AddDrawing(Product.Create<KickStrip>(GetShelfWidth(), 0f, 0f).CreateDefaultDrawing(), GetLeftOffset(), 0.875f);
            drawing.PushContext();
            // The lift comes before Slopping, so the slope is applied on top of the raised
            // position.
            drawing.Translate(0f, 0f, 3f);

            // Uses the same Slopping arguments as the end-bracket sloped shelves.
            Slopping(drawing, 0f, Size.Depth - 0.472f, 0.021f, -5.1f);
            drawing.AddDrawing(SlottedShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.AddDrawing(SlottedBackStop.CreateDefaultDrawing(), GetLeftOffset(), Size.Depth, SlottedShelf.Size.Height);
            // Positions come from Size.Width. Each one gets a freshly created Divider that stands
            // at the shelf's height.
            foreach (var dividerPosition in ShelfService.GetDividerPositions(Size.Width, DividerCount))
            {
                drawing.AddDrawing(Product.Create<Divider>(0f, Size.Depth, DividerHeight).CreateDefaultDrawing(), dividerPosition, 0f, SlottedShelf.Size.Height);
            }
            drawing.PopContext();
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
