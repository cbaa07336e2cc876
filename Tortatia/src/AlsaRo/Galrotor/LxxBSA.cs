/*
 * Draws a base shelf with no tilt: a kick strip at y 0.875, z 0, a plain shelf raised by 3 in z,
 * and two base end brackets. Only the plain shelf is added inside the PushContext/PopContext pair,
 * so the Translate(0, 0, 3) reaches it alone.
 */
using AlsaRo.Galrotor;
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxBSA : Shelf {
        protected ProductsNET.Product LeftBracket = new BaseEndBracket();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new BaseEndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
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

            // With no Slopping call here, the shelf stays flat; the 3 in z is the same raise the
            // other base shelves use.
            drawing.Translate(0, 0, 3f);

            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(),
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
