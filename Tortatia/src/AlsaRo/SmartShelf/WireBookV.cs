/*
 * Draws a wire book support as a black V-shaped polyline in the depth/height plane at x = 0. It
 * runs from the front edge, dips 5 at mid-depth and rises back to 0 at the rear edge.
 */
using ProductsNET;
using DrawingNET;
using System.Drawing;
using OpenTK;

namespace AlsaRo.SmartShelf
    {
    public class WireBookV : Product
        {
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            drawing.PushContext();

            drawing.SetBackColor(Color.Black);

            // Sketch
            var sketch = new Sketch();
            sketch.Add(Size.Depth*0/4, 0);
            sketch.Add(Size.Depth*2/4, -5);
            sketch.Add(Size.Depth*4/4, 0);

            // Lines
            var v1 = sketch.GetVectors()[0];
            // v1 trails v2 by one point, so each line joins consecutive sketch points; the first
            // pass draws from the start point to itself.
            foreach (var v2 in sketch.GetVectors())
                {
                drawing.DrawLine(0, v1.X, v1.Y, 0, v2.X, v2.Y);
                v1 = v2;
                }

            drawing.PopContext();
            }
        }
    }
