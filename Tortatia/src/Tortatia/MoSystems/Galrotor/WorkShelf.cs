/*
 * Renders the work shelf as a solid box, Depth by Width by Height, at the origin.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.Galrotor
{
    public class WorkShelf : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.DrawCube(0, 0, 0, Depth, Width, Height);
        }
    }
}
