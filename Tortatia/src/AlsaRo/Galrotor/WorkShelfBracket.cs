/*
 * Draws a zero-width bracket profile with a sloped lower edge rising from (0, -7.125) to (Depth -
 * 3, -0.625). A short vertical edge and a top edge return it to the origin, so it stops 3 short of
 * the depth; height and width stay 0.
 */
namespace AlsaRo.Galrotor
{
    public class WorkShelfBracket : ProductsNET.Product
    {
        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = 0;
            Size.Depth = ysize;
            Size.Height = 0;
        }
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            DrawingNET.Sketch sketch = new DrawingNET.Sketch();

            sketch.Add(0, -7.125f);
            sketch.Add(Size.Depth - 3, -0.625f);
            sketch.Add(Size.Depth - 3, 0);
            sketch.Add(0, 0);

            drawing.PushContext();
            drawing.Translate(Size.Width, Size.Depth, 0);

            drawing.Rotate(90, 1, 0, 0);
            drawing.Rotate(-90, 0, 1, 0);

            DrawingNET.Sculptor.Extrusion(drawing, sketch.GetVectors(), Size.Width);

            drawing.PopContext();
        }
    }
}
