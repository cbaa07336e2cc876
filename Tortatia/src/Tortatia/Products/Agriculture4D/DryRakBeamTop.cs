/*
 * Draws a beam in side view as a filled white strip and in 3D as an open channel profile extruded
 * along Width. The front view draws nothing.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.Agriculture4D
{
    public class DryRakBeamTop : Product
    {
        public double Width { get; set; }

        public string Color { get; set; }

        public override void DrawFront(IDrawer drawer)
        {
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Z);
            drawer.SetBackColor(Color4.White);

            // The strip runs from 0 to Width and covers the 1.5 below the location, which matches
            // the depth of the profile used by Render.
            drawer.DrawFillRectangle(0, -1.5, Width, 1.5);

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);

            // The six points trace an open profile 4.5 wide and 1.5 deep. It runs down each side
            // from the top, then turns 0.625 inward at the bottom, leaving a gap between -1.625
            // and 1.625.
            var vertices = new[]
            {
                new Vertex2(-1.625, -1.5),
                new Vertex2(-2.25, -1.5),
                new Vertex2(-2.25, 0),

                new Vertex2(2.25, 0),
                new Vertex2(2.25, -1.5),
                new Vertex2(1.625, -1.5),
            };

            drawer.DrawExtrusionOpened(vertices, Width);

            drawer.Restore();
        }
    }
}
