/*
 * Models one tie bar that spans the gap between a frame's two uprights. Every view starts the bar
 * Upright.Width in from Location and makes it Width minus twice Upright.Width long, so for a frame
 * of Width 42 it covers 42-2·Upright.Width. The top view centres the bar's Depth on Location.Y.
 * The front view and the 3D cube both rise Height (5) from Location.Z.
 */
using MoDraw;
using Foundation.Drawing;
using Foundation.Drawing3D;

using Tortatia.Products.Agriculture4D;

namespace Tortatia.Products.BulkRak
{
    public class BulkRakBoltedTieBar : Product
    {
        public const double Depth = 1.156;

        public const double Height = 5;

        public double Width { get; set; }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y);
            drawer.DrawFillRectangle(Upright.Width, -Depth / 2, Width - Upright.Width * 2, Depth);
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Z);
            drawer.DrawFillRectangle(Upright.Width, 0, Width - Upright.Width * 2, Height);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Y, Location.Z);
            // The -Depth/2 shift centres the cube on Location.Y, the same way the top view centres
            // its rectangle.
            drawer.Translate(Upright.Width, -Depth / 2, 0);
            drawer.DrawCube(0, 0, 0, Width - Upright.Width * 2, Depth, Height);

            drawer.Restore();
        }
    }
}
