/*
 * Defines a bracket with zero width and a fixed height of 4.8125, drawn as a single box whose
 * depth is the ysize it was given.
 */
namespace AlsaRo.Galrotor {
    public class LowEndBracket : ProductsNET.Product {
        public override void SetSize(float xsize, float ysize, float zsize) {
            Size.Width = 0;
            Size.Depth = ysize;
            Size.Height = 4.8125f;
        }

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            drawing.DrawBox(0, 0, 0, Size.Width, Size.Depth, Size.Height);
        }
    }
}
