/*
 * Draws a base shelf with a kick strip, a flat plain shelf raised by 3, and a plexiglas periodical
 * display shelf raised by the same 3, shifted by -0.75 in y and tilted by -31, all between two
 * base end brackets. The steps match LxxBRMBSA, except for the display shelf's type and its height
 * of 14.
 */
using AlsaRo.Galrotor;
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxPHBAP : Shelf {
        protected ProductsNET.Product LeftBracket = new BaseEndBracket();
        protected ProductsNET.Product PeriodicalDisplayPlexiglasShelf = new PeriodicalDisplayPlexiglasShelf();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new BaseEndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            PeriodicalDisplayPlexiglasShelf.SetSize(GetShelfWidth(), 0, 14);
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

            // These calls come after the plain shelf is added, so only the display shelf takes
            // this shift and the tilt about y 0.0485, z -0.069; PopContext then ends all three
            // transforms before the left bracket is added.
            drawing.Translate(0, -0.75f, 0);
            Slopping(drawing, 0, 0.0485f, -0.069f, -31);

            drawing.AddDrawing(PeriodicalDisplayPlexiglasShelf.CreateDefaultDrawing(),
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
