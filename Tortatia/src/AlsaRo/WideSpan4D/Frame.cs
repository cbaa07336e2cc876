/*
 * Draws a WideSpan4D frame end. Two 2-wide uprights are centred on x = 0 at front and back. Three
 * 1-high tie bars sit at z = 5.75, 32 and Height - 1. Two diagonal cross braces start at z = 8 and
 * 34. The tie bars run from y = 2 for Depth - 4, filling the gap between the uprights.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using System.Drawing;

namespace AlsaRo.WideSpan4D
    {
    public class Frame : Product
        {
        private const float BAR4D_WIDTH = 2;
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            // Frame sides
            drawing.DrawBox( -1, Size.Depth - (BAR4D_WIDTH), 0, BAR4D_WIDTH, BAR4D_WIDTH, Size.Height );  // right upright
            drawing.DrawBox( -1, BAR4D_WIDTH, 5.75f, BAR4D_WIDTH, Size.Depth - 4, 1 );  // bottom tie bar

            CreateCross( drawing, 8, true ); // middle bottom cross traction

            drawing.DrawBox( -1, BAR4D_WIDTH, 32, BAR4D_WIDTH, Size.Depth - 4, 1 );  // middle tie bar

            CreateCross( drawing, 34, false ); // middle top cross traction

            drawing.DrawBox( -1, BAR4D_WIDTH, Size.Height - 1, BAR4D_WIDTH, Size.Depth -4, 1 );  // top tie bar

            drawing.DrawBox( -1, 0, 0, BAR4D_WIDTH, BAR4D_WIDTH, Size.Height );  // left upright
            }
        /// <summary>
        /// Builds a brace from a four-point sketch: a band 1 thick that climbs height 20 across the
        /// depth between the uprights. The direction flag picks which end is high; the false case
        /// mirrors the true one.
        /// </summary>
        private void CreateCross( Drawing drawing, float z, bool direction )
            {
            var height = 20.0f;
            var sketch = new Sketch();

            // Sketch
            if ( direction )
                {
                sketch.Add( Size.Depth - BAR4D_WIDTH, height + 1 );
                sketch.Add( BAR4D_WIDTH, 1 );
                sketch.Add( BAR4D_WIDTH, 0 );
                sketch.Add( Size.Depth - BAR4D_WIDTH, height );
                }
            else
                {
                sketch.Add( BAR4D_WIDTH, height );
                sketch.Add( Size.Depth - BAR4D_WIDTH, 0 );
                sketch.Add( Size.Depth - BAR4D_WIDTH, 1 );
                sketch.Add( BAR4D_WIDTH, height + 1 );
                }

            // Inside the push/pop pair, the translate and the two rotations place the sketch at x
            // = 1, y = Size.Depth and height z before it is extruded BAR4D_WIDTH thick.
            drawing.PushContext();
            drawing.Translate( 1, Size.Depth, z );
            drawing.Rotate( 90, 1, 0, 0 );
            drawing.Rotate( -90, 0, 1, 0 );

            // Sculpt
            Sculptor.Extrusion( drawing, sketch.GetVectors(), BAR4D_WIDTH );

            drawing.PopContext();
            }
        }
    }
