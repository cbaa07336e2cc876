/*
 * Renders a floor tube as a light gray box of fixed width, with its length set by Create and its
 * position applied by Place between Save and Restore.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    /// <summary>
    /// 1.5 wide tube centred on its X location and 0.75 tall.
    /// </summary>
    public class FloorTube : Product
    {
        public const double Width = 1.5;

        public double Length { get; set; }

        public static FloorTube Create(double length)
        {
            return new FloorTube { Length = length };
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetColor(Color.LightGray);
            // Floor sets tube X at 0.75 or Width - 0.75, so the outer tubes end flush with the
            // floor edges.
            drawer.DrawCube(-0.75, 0.0, 0.0, Width, Length, 0.75);
            drawer.Restore();
        }
    }
}
