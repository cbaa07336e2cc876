/*
 * Draws carriage covers as plain boxes of fixed depth 2 and height 5 across a given width. With
 * Front set, two covers are drawn: in plan at x 0 and x Width + PanelWidth, and in 3D at x -Width
 * and x PanelWidth so they flank a gap of PanelWidth. Otherwise a single cover is drawn at the
 * origin.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.MoSystems.Telletra {
    public class TelletraCovers : Product {
        public double Width { get; set; }
        public double PanelWidth { get; set; }
        public bool Front { get; set; } = true;
        protected const double Depth = 2.0;
        protected const double Height = 5.0;

        public override void Draw(IDrawer drawer) {
            if(Front) {
                drawer.DrawRectangle(0, 0, Width, Depth);
                drawer.DrawRectangle(Width + PanelWidth, 0, Width, Depth);

            }
            else 
                drawer.DrawRectangle(0, 0, Width, Depth);
        }

        public override void Render(IDrawer3D drawer) {
            drawer.Save();
            if(Front) { 
                drawer.DrawCube(-Width, 0, 0, Width, Depth, Height);
                drawer.DrawCube(PanelWidth, 0, 0, Width, Depth, Height);
            }
            else
                drawer.DrawCube(0, 0, 0, Width, Depth, Height);
            drawer.Restore();
        }
    }
}
