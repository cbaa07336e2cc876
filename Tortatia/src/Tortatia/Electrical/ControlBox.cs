/*
 * Draws a control box as a brown 12 × 18 × 6 cube centred on its location.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Electrical
{
    public class ControlBox : Product
    {
        public  const double WIDTH = 12;
        public  const double LENGTH = 18;
        public  const double HEIGHT = 6;
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y, Location.Z);
            // Shifts back by half the width and half the length, so Location marks the box's
            // centre rather than its corner.
            drawer.Translate(-6, -9, 0);

            drawer.SetColor(Color.SaddleBrown);
            drawer.DrawCube(0, 0, 0, WIDTH, LENGTH, HEIGHT);
            drawer.Restore();
        }
    }
}
