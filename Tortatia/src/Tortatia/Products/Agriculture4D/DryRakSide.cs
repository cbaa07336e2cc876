/*
 * Renders a side piece as an open angle extruded through Depth. The three points give a leg 3 long
 * running down from the origin and a leg 2 long along X.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.Agriculture4D
{
    public class DryRakSide : Product
    {
        public double Depth { get; set; }

        public string Color { get; set; }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            Place(drawer);

            var vertices = new[]
            {
                new Vertex2(0, -3),
                new Vertex2(0, 0),
                new Vertex2(2, 0),
            };

            drawer.DrawExtrusionOpened(vertices, Depth);

            drawer.Restore();
        }
    }
}
