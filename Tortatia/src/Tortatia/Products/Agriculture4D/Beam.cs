/*
 * Builds the 3D model of one channel beam: a hook profile at each end and a beam box between them,
 * all placed by the inherited Place transform.
 */
using MoDraw;

using Foundation.Drawing3D;

namespace Tortatia.Products.Agriculture4D
{
    public class Beam : Product
    {
        public double Width { get; set; }
        public double BeamPosition { get; set; }
        public double BeamHeight { get; set; }
        public double HookHeight { get; set; }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            RenderHook(drawer, 0, 0, 0, false);
            // The second hook sits at Width - 2 and is mirrored on Y so it faces the first.
            RenderHook(drawer, 0, Width - (1 * 2), 0, true);
            RenderBeam(drawer);
            drawer.Restore();
        }

        private void RenderBeam(IDrawer3D drawer) {
            // The box starts 0.1 along Y, is 2.2 shorter than Width, and takes its vertical place
            // and size from BeamPosition and BeamHeight.
            drawer.DrawCube(0, 0.1, BeamPosition, 1, Width - (1.1 * 2), BeamHeight);
        }

        private void RenderHook(IDrawer3D drawer, double x, double y, double z, bool inverted)
        {
            // The profile is a strip 2 long and 0.1 thick with a leg 1 long running down at one
            // end, extruded by HookHeight.
            Point[] hook = new[] {
                new Point(0, 0),
                new Point(2, 0),
                new Point(2, 0.1),
                new Point(-0.1, 0.1),
                new Point(-0.1, -1),
                new Point(0, -1),
            };
            drawer.Save();
            drawer.Translate(x, y, z);
            if (inverted) {
                drawer.Scale(1, -1, 1);
            }
            drawer.DrawExtrusion(hook, HookHeight);
            drawer.Restore();
        }
    }

}
