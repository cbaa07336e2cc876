/*
 * Draws a thin bracket whose width is fixed at 0.1 and whose depth comes from SetSize; the height
 * is left unchanged. The profile drops 3.625 below its top edge and turns out through two rounded
 * corners via (1.5, -1.875). It then reaches (Depth, -1), rises to (Depth, 0) and closes back at
 * the origin. The outline is extruded 0.1 thick.
 */
namespace AlsaRo.Galrotor
{
    public class UABracket : ProductsNET.Product
    {
        private const float BRACKET_WIDTH = 0.1f;

        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = BRACKET_WIDTH;
            Size.Depth = ysize;
        }

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            DrawingNET.Sketch sketch = new DrawingNET.Sketch();

            sketch.Add(0, 0);
            sketch.Add(0, -3.625f);
            sketch.Add(1, -3.625f);
            sketch.AddArc(1, -3.125f, 0.5f, 270, 360, 15);

            sketch.Add(1.5f, -1.875f);

            sketch.AddArc(2.25f, -1.75f, 0.75f, 180, 90, -15);

            sketch.Add(Size.Depth, -1);
            sketch.Add(Size.Depth, 0);
            sketch.Add(0, 0);

            drawing.PushContext();
            drawing.Translate(0, Size.Depth, 0);

            drawing.Rotate(90, 1, 0, 0);
            drawing.Rotate(-90, 0, 1, 0);

            DrawingNET.Sculptor.Extrusion(drawing, sketch.GetVectors(), Size.Width);

            drawing.PopContext();
        }
        
    }
}
