/*
 * A thin 3.125 by 3 plate, 3/16 high, drawn centered on its Location in x and y for the front,
 * side and 3D views.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.Agriculture4D
{
    public class UprightFoot : Product
    {
        public static double Depth => 3;
        public static double Width => 3.125;
        /// <summary>
        /// The f suffix makes this float division; with integers, 3 / 16 would be 0.
        /// </summary>
        public static float Height => 3 / 16f;

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            PlaceFront(drawer);
            drawer.DrawFillRectangle(-(Width / 2), Location.Z, Width, Height);
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            // Shifts by half the Depth so the side view is centered on Location.Y, like the other
            // views.
            drawer.Translate(Location.Y - Depth / 2, Location.Z);
            drawer.DrawFillRectangle(0, 0, Depth, Height);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.DrawCube(-(Width / 2), -(Depth / 2), 0, Width, Depth, Height);
            drawer.Restore();
        }
    }
}
