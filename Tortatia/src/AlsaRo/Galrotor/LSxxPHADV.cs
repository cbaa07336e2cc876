/*
 * Draws a slotted shelf between end brackets, FHDivider pieces standing on it, and a periodical
 * display shelf tilted by -51 through AddSloppedDrawing. DividerCount and DividerHeight start at 4
 * and 6 and are read only while CreateDefaultDrawing runs, so the setters take effect on the next
 * drawing. ShelfService.GetDividerPositions turns the width and count into x positions, and a new
 * divider is created for each one.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LSxxPHADV : Shelf {
        protected int DividerCount = 4;

        protected float DividerHeight = 6f;
        protected ProductsNET.Product LeftBracket = new EndBracket();
        protected ProductsNET.Product PeriodicalDisplayShelf = new PeriodicalDisplayShelf();
        protected ProductsNET.Product RightBracket = new EndBracket();
        protected ProductsNET.Product SlottedShelf = new SlottedShelf();

        /// <summary>
        /// Stores the count exactly as given, with no range check, and it is passed straight to
        /// GetDividerPositions.
        /// </summary>
        public void SetDividerCount(int count) {
            DividerCount = count;
        }

        public void SetDividerHeight(float height) {
            DividerHeight = height;
        }

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            SlottedShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            PeriodicalDisplayShelf.SetSize(GetShelfWidth(), 0, 14);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            drawing.AddDrawing(SlottedShelf.CreateDefaultDrawing(),
                GetLeftOffset(),
                0,
                0);

            // Positions come from the full Size.Width rather than GetShelfWidth() and are used as
            // x offsets as they are, without GetLeftOffset(); if the list is empty, no divider is
            // drawn.
            var dividerPositions = ShelfService.GetDividerPositions(Size.Width, DividerCount);

            foreach (float dividerPosition in dividerPositions) {
                Product divider = ProductsNET.Product.Create<FHDivider>(0, Size.Depth, DividerHeight);
                drawing.AddDrawing(divider.CreateDefaultDrawing(), dividerPosition, Size.Depth, SlottedShelf.Size.Height);
            }

            AddSloppedDrawing(drawing, PeriodicalDisplayShelf.CreateDefaultDrawing(),
                                        GetLeftOffset(), 0, 3.5f,
                                        0, -1, 3.5f, -51f);

            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
