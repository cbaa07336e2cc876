/*
 * Draws a base shelf with a kick strip, a slotted shelf raised by 3, FHDivider pieces standing on
 * it, and a periodical display shelf tilted by -51, all between two base end brackets. Everything
 * except the kick strip and the brackets is added inside one PushContext/PopContext pair, where
 * the Translate calls build up. DividerCount and DividerHeight start at 4 and 6 and are read only
 * during CreateDefaultDrawing, so the setters take effect on the next drawing.
 */
using AlsaRo.Galrotor;
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxPHBADV : Shelf {
        protected int DividerCount = 4;

        protected float DividerHeight = 6f;
        protected ProductsNET.Product LeftBracket = new BaseEndBracket();
        protected ProductsNET.Product PeriodicalDisplayShelf = new PeriodicalDisplayShelf();
        protected ProductsNET.Product RightBracket = new BaseEndBracket();
        protected ProductsNET.Product SlottedShelf = new SlottedShelf();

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

            drawing.AddDrawing(ProductsNET.Product.Create<KickStrip>(GetShelfWidth(), 0, 0).CreateDefaultDrawing(),
                GetLeftOffset(),
                0.875f,
                0);

            drawing.PushContext();

            drawing.Translate(0, 0, 3f);

            drawing.AddDrawing(SlottedShelf.CreateDefaultDrawing(),
                GetLeftOffset(),
                0,
                0);

            // Positions come from Size.Width and are used directly as x; each gets a new FHDivider
            // with width 0, depth Size.Depth and height DividerHeight, placed at y = Size.Depth
            // and z = SlottedShelf.Size.Height, under the 3 raise.
            var dividerPositions = ShelfService.GetDividerPositions(Size.Width, DividerCount);

            foreach (float dividerPosition in dividerPositions) {
                Product divider = ProductsNET.Product.Create<FHDivider>(0, Size.Depth, DividerHeight);
                drawing.AddDrawing(divider.CreateDefaultDrawing(), dividerPosition, Size.Depth, SlottedShelf.Size.Height);
            }

            // After both Translate calls, the display shelf is raised by 3 + 3.5 = 6.5 in z before
            // its tilt; the dividers above were added before this second shift.
            drawing.Translate(0, 0, 3.5f);
            Slopping(drawing, 0, -1, 3.5f, -51f);

            drawing.AddDrawing(PeriodicalDisplayShelf.CreateDefaultDrawing(),
                GetLeftOffset(),
                0,
                0);

            drawing.PopContext();
            drawing.AddDrawing(LeftBracket.CreateDefaultDrawing(),
                GetLeftOffset() - LeftBracket.Size.Width,
                0,
                0);
        }
    }
}
