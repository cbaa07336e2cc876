/*
 * Draws an open-top tray as five zero-thickness boxes: a bottom, a back at y = Size.Depth, right
 * and left ends, and a front at y 0. SetSize keeps the given width and depth but always sets the
 * height to 6.221, ignoring zsize.
 */
using ProductsNET;
using System.Drawing;

namespace AlsaRo.Galrotor {
    public class LxxBBA : Shelf {
        public override void SetSize(float xsize, float ysize, float zsize) {
            Size.Width = xsize;
            Size.Depth = ysize;
            Size.Height = 6.221f;
        }

        protected override void CreateDefaultDrawing(DrawingNET.Drawing drawing) {
            drawing.DrawBox(GetLeftOffset(), 0, 0, GetShelfWidth(), Size.Depth, 0);
            drawing.DrawBox(GetLeftOffset(), Size.Depth, 0, GetShelfWidth(), 0, Size.Height);
            drawing.DrawBox(GetRightOffset(), 0, 0, 0, Size.Depth, Size.Height);
            drawing.DrawBox(GetLeftOffset(), 0, 0, 0, Size.Depth, Size.Height);
            drawing.DrawBox(GetLeftOffset(), 0, 0, GetShelfWidth(), 0, Size.Height);
        }
    }
}
