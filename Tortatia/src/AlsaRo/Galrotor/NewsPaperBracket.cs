/*
 * Draws a bracket whose dimensions come from its constants, ignoring every size passed to SetSize.
 * The profile has a base as long as the depth, rises 1.5 at its far end and slopes up to a 1-wide
 * top at height 13.5.
 */
namespace AlsaRo.Galrotor
{
    public class NewsPaperBracket : ProductsNET.Product
    {
        /// <summary>
        /// Width 0 also becomes the extrusion length below.
        /// </summary>
        public const float BRACKET_WIDTH = 0;
        public const float BRACKET_DEPTH = 11.1875f;
        public const float BRACKET_HEIGHT = 13.5f;

        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = BRACKET_WIDTH;
            Size.Depth = BRACKET_DEPTH;
            Size.Height = BRACKET_HEIGHT;
        }

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            DrawingNET.Sketch sketch = new DrawingNET.Sketch();

            sketch.Add(0, 0);
            sketch.Add(Size.Depth, 0);
            sketch.Add(Size.Depth, 1.5f);
            sketch.Add(1, Size.Height);
            sketch.Add(0, Size.Height);

            drawing.PushContext();

            drawing.Translate(Size.Width, Size.Depth, 0);

            drawing.Rotate(90, 1, 0, 0);
            drawing.Rotate(-90, 0, 1, 0);

            DrawingNET.Sculptor.Extrusion(drawing, sketch.GetVectors(), Size.Width);

            drawing.PopContext();
        }
    }
}
