/*
 * Draws a shelf whose side profile steps down in three tiers and is extruded across the full
 * width. Its height is fixed at 0.75 whatever SetSize receives.
 */
namespace AlsaRo.Galrotor
{
    public class MultiTierShelf : ProductsNET.Product
    {
        public override void SetSize(float xsize, float ysize, float zsize)
        {
            Size.Width = xsize;
            Size.Depth = ysize;
            Size.Height = 0.75f;
        }
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            DrawingNET.Sketch sketch = new DrawingNET.Sketch();

            // The second coordinate falls 6.75, 3.75, 0.75 and 0 as the first advances 0, 4 and 8,
            // after a small lip at -0.31.
            sketch.Add(-0.31f, 6.5f);
            sketch.Add(-0.31f, 6.75f);
            sketch.Add(0, 6.75f);
            sketch.Add(0, 3.75f);
            sketch.Add(4, 3.75f);
            sketch.Add(4, 0.75f);
            sketch.Add(8, 0.75f);
            sketch.Add(8, 0.75f);
            sketch.Add(8, 0);

            // Push and Pop keep this translation and both rotations confined to the extrusion.
            drawing.PushContext();

            drawing.Translate(Size.Width, Size.Depth, 0);

            drawing.Rotate(90, 1, 0, 0);
            drawing.Rotate(-90, 0, 1, 0);

            DrawingNET.Sculptor.ExtrusionWF(drawing, sketch.GetVectors(), Size.Width);

            drawing.PopContext();
        }
    }
}
