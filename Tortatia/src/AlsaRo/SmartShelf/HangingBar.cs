/*
 * Draws a hanging bar: two 0.75-wide, 3-high brackets inset 0.625 from each end, with a round
 * dowel spanning the gap between them.
 */
using ProductsNET;
using DrawingNET;
using OpenTK;
using System.Numerics;

namespace AlsaRo.SmartShelf
    {
    public class HangingBar : Product
        {
        protected override void CreateDefaultDrawing(Drawing drawing)
            {
            // Right bracket
            drawing.DrawBox( Size.Width - 0.625f - 0.75f, 0, 0, 0.75f, Size.Depth, 3 );

            // Dowel
            DrawDowel( drawing );

            // Left bracket
            drawing.DrawBox( 0.625f, 0, 0, 0.75f, Size.Depth, 3 );
            }


        private Drawing CreateDowel()
            {
            var drawing = new Drawing();
            var sketch = new Sketch();
            sketch.AddArc( 0, 0, 0.5815f, 0, 360, 5);

            // Rotating before the extrusion turns the dowel's length across the width.
            drawing.Rotate(90, 0, 1, 0);

            Sculptor.ExtrusionWF( drawing, sketch.GetVectors(), Size.Width - 1.25f -1.5f );
            return drawing;
            }
        private void DrawDowel( Drawing drawing )
            {
            // The dowel starts at the left bracket's inner face, 0.625 + 0.75 = 1.375, and its
            // length Width - 2.75 reaches the right bracket's inner face; 0.6815 is the 0.5815
            // radius plus 0.1.
            drawing.AddDrawing( CreateDowel(), 1.375f, Size.Depth/2, 0.6815f );
            }
        }
    }
