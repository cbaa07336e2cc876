/*
 * Draws the deck as a single beige cube, after Place positions the drawer, with drawer state saved
 * before and restored after.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    /// <summary>
    /// The plywood deck laid over a floor's tubes, 0.75 thick.
    /// </summary>
    public class WoodFloor : Product
    {
        public const double Thickness = 0.75;

        public double Length { get; set; }

        public double Width { get; set; }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetColor(Color.Beige);
            // Width runs along x, Length along y, and Thickness gives the height up from z = 0.
            drawer.DrawCube(0.0, 0.0, 0.0, Width, Length, Thickness);
            drawer.Restore();
        }
    }
}
