/*
 * Draws a sloped slotted shelf with a slotted backstop and dividers between two end brackets. The
 * shelf, backstop and dividers are added inside one pushed context after Slopping, so they share
 * that transform; the brackets are added outside it. Divider count and height are read only when
 * CreateDefaultDrawing runs, so a setter call takes effect on the next draw.
 */
using DrawingNET;
using ProductsNET;

namespace AlsaRo.Galrotor
{
    public class FSxxSA : Shelf
    {
        /// <summary>
        /// Defaults are three dividers, 6 high. Neither setter checks the value it is given.
        /// </summary>
        private int DividerCount = 3;
        private float DividerHeight = 6f;

        protected Product LeftBracket = new EndBracket();
        protected Product RightBracket = new EndBracket();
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

            drawing.PushContext();
            Slopping(drawing, 0f, Size.Depth - 0.472f, 0.021f, -5.1f);
            drawing.AddDrawing(SlottedShelf.CreateDefaultDrawing(), GetLeftOffset());
            drawing.AddDrawing(SlottedBackStop.CreateDefaultDrawing(), GetLeftOffset(), Size.Depth, SlottedShelf.Size.Height);

            // Positions come from the full Size.Width, not from GetShelfWidth(). A new Divider of
            // zero width, shelf depth and DividerHeight is created for each position and placed at
            // the shelf's height.
            foreach (var dividerPosition in ShelfService.GetDividerPositions(Size.Width, DividerCount))
            {
                drawing.AddDrawing(Product.Create<Divider>(0f, Size.Depth, DividerHeight).CreateDefaultDrawing(), dividerPosition, 0f, SlottedShelf.Size.Height);
            }
            drawing.PopContext();
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }
    }
}
