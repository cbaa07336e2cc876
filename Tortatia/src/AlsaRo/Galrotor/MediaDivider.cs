/*
 * Draws a divider as a four-point profile, 4.75 wide at its base and tapering to 0.625 at height
 * 7. The profile is turned upright by two rotations and extruded with length 0.
 */
namespace AlsaRo.Galrotor
{
    public class MediaDivider : ProductsNET.Product
    {
        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing)
        {
            DrawingNET.Sketch sketch = new DrawingNET.Sketch();

            sketch.Add(0, 0);
            sketch.Add(4.75f, 0);
            sketch.Add(0.625f, 7f);
            sketch.Add(0, 7f);

            drawing.Rotate(90f, 1, 0, 0);
            drawing.Rotate(-90f, 0, 1, 0);

            DrawingNET.Sculptor.Extrusion(drawing, sketch.GetVectors(), 0f);

        }
    }
}
