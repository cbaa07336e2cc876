/*
 * Draws one lower rack beam as a three-sided channel profile 2.75 wide and 3 deep, extruded along
 * Width in 3D and shown as a white rectangle in the side view; the front view draws nothing.
 */
using System;

using MoDraw;
using Foundation.Drawing3D;

using Foundation.Drawing;
namespace Tortatia.Products.Agriculture4D
{
    public class DryRakBeam : Product
    {
        public double Width { get; set; }
        public String Color { get; set; }

        public override void DrawFront(IDrawer drawer) {}
        public override void DrawSide(IDrawer drawer) {
            drawer.Save();
            drawer.Translate(Location.X, Location.Z);
            drawer.SetBackColor(Color4.White);
            // The rectangle hangs 3 below Location.Z, matching the depth of the profile.
            drawer.DrawFillRectangle(0, -3, Width, 3);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.DrawExtrusionOpened(new[]
            {
                new Vertex2(-1.375, -3),
                new Vertex2(-1.375, 0),
                new Vertex2(1.375, 0),
                new Vertex2(1.375, -3),
            }, Width);
            drawer.Restore();
        }
    }
}
