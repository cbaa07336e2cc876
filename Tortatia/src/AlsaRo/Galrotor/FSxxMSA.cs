/*
 * Draws an end-bracketed shelf of slotted universal displays, with two layouts picked from the
 * shelf's depth. CreateDefaultDrawing first sizes the parts for the chosen layout through
 * Configure, then calls the matching drawing path. Both steps call IsDoubleTier on the same
 * Size.Depth, so the sizing and the drawing always agree. Each path adds the right bracket, then
 * the displays inside a pushed context, then the left bracket.
 */
using DrawingNET;
using ProductsNET;
using System;

namespace AlsaRo.Galrotor
{
    public class FSxxMSA : Shelf
    {
        protected Product LeftBracket = new EndBracket();
        protected Product LeftDoubleBracket = new DoubleEndBracket();
        protected Product RightBracket = new EndBracket();
        protected Product RightDoubleBracket = new DoubleEndBracket();
        /// <summary>
        /// Only the single-tier layout uses this display; SlottedUniversalDisplay1 and
        /// SlottedUniversalDisplay2 are the first and second displays of the double-tier layout.
        /// </summary>
        protected SlottedUniversalDisplay SlottedUniversalDisplay = new SlottedUniversalDisplay();
        protected SlottedUniversalDisplay SlottedUniversalDisplay1 = new SlottedUniversalDisplay();
        protected SlottedUniversalDisplay SlottedUniversalDisplay2 = new SlottedUniversalDisplay();

        /// <summary>
        /// Forwards the count to the single-tier display only; the two double-tier displays are not
        /// given this count.
        /// </summary>
        public void SetDividerCount(int dividerCount)
        {
            SlottedUniversalDisplay.SetDividerCount(dividerCount);
        }

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            // Sizing runs on every draw, so the parts follow the shelf's current Size and
            // GetShelfWidth() at draw time.
            Configure();

            if (IsDoubleTier())
            {
                CreateDefaultDrawingDouble(drawing);
                return;
            }

            CreateDefaultDrawingSingle(drawing);
        }

        private void Configure()
        {
            if (IsDoubleTier())
            {
                ConfigureDouble();
                return;
            }
            ConfigureSingle();
        }

        private void ConfigureDouble()
        {
            LeftDoubleBracket.SetSize(0f, Size.Depth, 0f);
            SlottedUniversalDisplay1.SetSize(GetShelfWidth(), Size.Depth, 0f);
            SlottedUniversalDisplay2.SetSize(GetShelfWidth(), Size.Depth, 0f);
            RightDoubleBracket.SetSize(0f, Size.Depth, 0f);
        }

        private void ConfigureSingle()
        {
            LeftBracket.SetSize(0f, Size.Depth, 0f);
            SlottedUniversalDisplay.SetSize(GetShelfWidth(), Size.Depth, 0f);
            RightBracket.SetSize(0f, Size.Depth, 0f);
        }

        private void CreateDefaultDrawingDouble(Drawing drawing)
        {
            drawing.AddDrawing(RightDoubleBracket.CreateDefaultDrawing(), GetRightOffset());
            drawing.PushContext();
            // Shifts y by Size.Depth minus this display's own depth minus 9.35, and z by 1, before
            // Slopping. The second display below uses 2.2 and 8.6 instead, so the two displays
            // land at different offsets.
            drawing.Translate(0f, Size.Depth - SlottedUniversalDisplay1.Size.Depth - 9.35f, 1f);
            Slopping(drawing, 0f, SlottedUniversalDisplay1.Size.Depth, 0f, -11f);
            drawing.AddDrawing(SlottedUniversalDisplay1.CreateDefaultDrawing(), GetLeftOffset());
            drawing.PopContext();

            drawing.PushContext();
            drawing.Translate(0f, Size.Depth - SlottedUniversalDisplay2.Size.Depth - 2.2f, 8.6f);
            Slopping(drawing, 0f, SlottedUniversalDisplay2.Size.Depth, 0f, -11f);
            drawing.AddDrawing(SlottedUniversalDisplay2.CreateDefaultDrawing(), GetLeftOffset());
            drawing.PopContext();
            // Offset uses the double bracket's own width.
            drawing.AddDrawing(LeftDoubleBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftDoubleBracket.Size.Width);
        }

        private void CreateDefaultDrawingSingle(Drawing drawing)
        {
            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(), GetRightOffset());
            drawing.PushContext();
            // Uses the same 2.2 y offset as the second double-tier display, but no z shift.
            drawing.Translate(0f, Size.Depth - SlottedUniversalDisplay.Size.Depth - 2.2f, 0f);
            Slopping(drawing, 0f, SlottedUniversalDisplay.Size.Depth, 0f, -11f);
            drawing.AddDrawing(SlottedUniversalDisplay.CreateDefaultDrawing(), GetLeftOffset());
            drawing.PopContext();

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }

        private bool IsDoubleTier()
        {
            // Floors the depth before comparing, so 14.99 floors to 14 and stays single-tier,
            // while 15.0 or 15.7 switches to double-tier.
            return Math.Floor(Size.Depth) >= 15d;
        }
    }
}
