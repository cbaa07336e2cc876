/*
 * Draws a shelf whose plain shelf, back piece and front piece are tilted together by -5.1, while
 * both end brackets stay untilted. The right bracket is added before PushContext and the left
 * bracket after PopContext, so only the three middle pieces are added while Slopping is in effect.
 * BackBRA and FrontBRA are created anew on each call at the shelf width.
 */
using AlsaRo.Galrotor;
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LSxxBRAA : Shelf {
        protected ProductsNET.Product LeftBracket = new EndBracket();
        protected ProductsNET.Product PlainShelf = new PlainShelf();
        protected ProductsNET.Product RightBracket = new EndBracket();

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            PlainShelf.SetSize(GetShelfWidth(), Size.Depth, 0);
            LeftBracket.SetSize(0, Size.Depth, 0);
            RightBracket.SetSize(0, Size.Depth, 0);

            drawing.AddDrawing(RightBracket.CreateDefaultDrawing(),
                GetRightOffset(),
                0,
                0);

            drawing.PushContext();

            // The tilt is about y = Size.Depth, the same y at which BackBRA is added below.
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
