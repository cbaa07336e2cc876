/*
 * A horizontal bar between the two uprights of a frame, drawn in plan, front and 3D. Every view
 * shortens it by one upright width at each end, so it fills only the space between the uprights.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.Agriculture4D
{
    public class TieBar : Product
    {
        public const double Depth = 1.156;

        public const double Height = 1.266;

        public double Width { get; set; }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Y);
            // Y starts at -0.578, half of Depth, so the bar is centered on the location in plan.
            drawer.DrawFillRectangle(Upright.Width, -0.578, Width - (Upright.Width * 2), Depth);

            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Z);
            // Location.Z is the bar's bottom edge, as set by FrameStandard.CreateTieBar, and the
            // bar rises Height from there.
            drawer.DrawFillRectangle(Upright.Width, 0, Width - (Upright.Width * 2), Height);

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Y, Location.Z);
            // Location is applied first, then the inset past the left upright and the half-depth
            // shift. The cube's origin is therefore the bar's lower corner nearest the left
            // upright and at the low-Y face.
            drawer.Translate(Upright.Width, -0.578, 0);

            drawer.DrawCube(0, 0, 0, Width - (Upright.Width * 2), Depth, Height);

            drawer.Restore();
        }
    }
}
