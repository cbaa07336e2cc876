/*
 * Draws a base shelf with a kick strip, a flat plain shelf raised by 3, and a hinged periodical
 * shelf raised by the same 3 and then shifted and tilted by -31, all between two base end
 * brackets. The two Translate calls and the Slopping call build up inside one
 * PushContext/PopContext pair, so the order of the AddDrawing calls decides which of them each
 * piece receives.
 */
using AlsaRo.Galrotor;
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxBRMBSA : Shelf {
        protected ProductsNET.Product HingedPeriodicalDisplayShelf = new HingedPeriodicalDisplayShelf();
        protected ProductsNET.Product LeftBracket = new BaseEndBracket();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new BaseEndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            HingedPeriodicalDisplayShelf.SetSize(GetShelfWidth(), 0f, 12f);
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

            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(),
                       GetLeftOffset(),
                       0,
                       0);

            // These calls come after the plain shelf is added, so only the hinged shelf gets this
            // -0.75 y shift and the tilt on top of the earlier 3 raise.
            drawing.Translate(0, -0.75f, 0);
            Slopping(drawing, 0, 0.0485f, -0.069f, -31);

            drawing.AddDrawing(HingedPeriodicalDisplayShelf.CreateDefaultDrawing(),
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
