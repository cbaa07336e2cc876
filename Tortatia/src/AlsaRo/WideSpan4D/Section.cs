/*
 * Draws a WideSpan4D section. A zero-width frame goes at x = Size.Width first, then the shelves
 * and dimensions through the base helpers, then a second frame at the origin last.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;

namespace AlsaRo.WideSpan4D
    {
    public class Section : AlsaRo.Section
        {
        public const float BAR_WIDTH = 2;
        protected override void CreateSectionDrawing(Drawing drawing)
            {
            drawing.AddDrawing( Product.Create<Frame>(0, Size.Depth, Size.Height).CreateDefaultDrawing(), Size.Width, 0, 0);
            DrawShelves( drawing );
            DrawDimensions( drawing );
            drawing.AddDrawing( Product.Create<Frame>( 0, Size.Depth, Size.Height).CreateDefaultDrawing() );
            }
        }
    }
