/*
 * Draws a rod bracket profile; width and height are held at 0, and SetSize changes only the depth
 * that places the profile. The profile runs from the origin to (9.46, 2.64), follows an arc and
 * returns to (0, 6.66). It is extruded with length Size.Width, which is 0.
 */
namespace AlsaRo.Galrotor
{
    public class RodBracket : ProductsNET.Product
    {
        public RodBracket()
        {
            Size.Width = 0;
            Size.Height = 0;
        }

        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Depth = ysize;
        }
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            DrawingNET.Sketch sketch = new DrawingNET.Sketch();


            sketch.Add(0, 0);
            sketch.Add(0.52f, -0.37f);
            sketch.Add(9.46f, 2.64f);
            sketch.AddArc(8.48f, 4.57f, 2.09f, -63, 90, 15);
            sketch.Add(0f, 6.66f);

            drawing.PushContext();
            drawing.Translate(Size.Width, Size.Depth, 0);

            drawing.Rotate(90, 1, 0, 0);
            drawing.Rotate(-90, 0, 1, 0);

            DrawingNET.Sculptor.Extrusion(drawing, sketch.GetVectors(), Size.Width);

            drawing.PopContext();
        }
    }
}
