/*
 * Draws a base shelf: a kick strip, then a plain shelf with its back and front pieces, raised by 3
 * in z and tilted by -5.1, all between two base end brackets. KickStrip, BackBRA and FrontBRA are
 * created anew on each call at GetShelfWidth(). The Translate and Slopping calls sit between
 * PushContext and PopContext, so the right bracket, added before, and the left bracket, added
 * after, stay unraised and untilted.
 */
using AlsaRo.Galrotor;
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxBRABSA : Shelf {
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

            // The kick strip is added before PushContext, so it takes neither the 3 raise nor the
            // tilt; it sits at y 0.875, z 0.
            drawing.AddDrawing(ProductsNET.Product.Create<KickStrip>(GetShelfWidth(), 0, 0).CreateDefaultDrawing(),
                GetLeftOffset(),
                0.875f,
                0);

            drawing.PushContext();

            drawing.Translate(0, 0, 3f);
            Slopping(drawing, 0, Size.Depth, 0, -5.1f);

            drawing.AddDrawing(PlainShelf.CreateDefaultDrawing(),
                GetLeftOffset(),
                0,
                0);

            drawing.AddDrawing(ProductsNET.Product.Create<BackBRA>(GetShelfWidth(), 0, 0).CreateDefaultDrawing(),
                GetLeftOffset(),
                Size.Depth,
                PlainShelf.Size.Height);

            drawing.AddDrawing(ProductsNET.Product.Create<FrontBRA>(GetShelfWidth(), 0, 0).CreateDefaultDrawing(),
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
