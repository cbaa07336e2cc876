/*
 * Draws a slotted universal display shelf with a single-tier and a double-tier layout, chosen from
 * the floored shelf depth. Configure sizes the parts for that layout before either drawing path
 * runs, and both steps check IsDoubleTier on the same Size.Depth. The single-tier path uses base
 * end brackets, a kick strip and a lift of 3. The double-tier path uses double end brackets with
 * no kick strip and no lift.
 */
using DrawingNET;
using ProductsNET;
using System;

namespace AlsaRo.Galrotor
{
    public class FxxMSBA : Shelf
    {
        protected Product LeftBracket = new BaseEndBracket();
        protected Product LeftDoubleBracket = new DoubleEndBracket();
        protected Product RightBracket = new BaseEndBracket();
        protected Product RightDoubleBracket = new DoubleEndBracket();
        protected SlottedUniversalDisplay SlottedUniversalDisplay = new SlottedUniversalDisplay();
        protected SlottedUniversalDisplay SlottedUniversalDisplay1 = new SlottedUniversalDisplay();
        protected SlottedUniversalDisplay SlottedUniversalDisplay2 = new SlottedUniversalDisplay();

        /// <summary>
        /// Only the single-tier display receives this count.
        /// </summary>
        public void SetDividerCount(int dividerCount)
        {
            SlottedUniversalDisplay.SetDividerCount(dividerCount);
        }

        protected override void CreateDefaultDrawing(Drawing drawing)
        {
            // Has to run before drawing, because the drawing paths read the display depths that
            // Configure has just set.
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
            // Shifts y by Size.Depth minus the display's depth minus 9.35, and z by 1. The second
            // display uses 2.2 and 8.6.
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
            drawing.AddDrawing(Product.Create<KickStrip>(GetShelfWidth(), 0f, 0f).CreateDefaultDrawing(), GetLeftOffset(), 0.875f);

            drawing.PushContext();
            // The two Translate calls add up inside one context: first a lift of 3 to match the
            // kick strip, then a y shift of Size.Depth minus the display depth minus 2.2.
            drawing.Translate(0f, 0f, 3f);
            drawing.Translate(0f, Size.Depth - SlottedUniversalDisplay.Size.Depth - 2.2f, 0f);
            Slopping(drawing, 0f, SlottedUniversalDisplay.Size.Depth, 0f, -11f);
            drawing.AddDrawing(SlottedUniversalDisplay.CreateDefaultDrawing(), GetLeftOffset());
            drawing.PopContext();

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(), GetLeftOffset() - LeftBracket.Size.Width);
        }

        private bool IsDoubleTier()
        {
            // A depth of 14.99 floors to 14 and draws single-tier on base brackets; 15.0 and above
            // draw double-tier on double brackets.
            return Math.Floor(Size.Depth) >= 15d;
        }
    }
}
