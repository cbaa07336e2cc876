/*
 * A vertical post with a fixed footprint of 1.3125 by 2 and an adjustable Height. It can stand on
 * an UprightFoot, which raises the post by the foot's height. The front, side and 3D views draw
 * the foot first when there is one, then the post from Z upward. The top view draws only the
 * footprint, centered on Location.
 */
using MoDraw;
using Foundation.Drawing;
using Foundation.Drawing3D;

namespace Tortatia.Products.Agriculture4D
{
    public class Upright : Product
    {
        public static double Depth => 2;
        public static double Width => 1.3125;
        public double Height { get; set; }
        public bool HasFoot { get; set; }
        /// <summary>
        /// With a foot the post starts at 3/16; without one it starts at 0.
        /// </summary>
        public double Z => HasFoot ? UprightFoot.Height : 0;

        UprightFoot GetFoot()
        {
            if (!HasFoot)
            {
                return null;
            }
            // The foot is created on each call and offset in x by (3.125 - 1.3125) / 2 = 0.90625
            // within the upright's placement.
            return new UprightFoot()
            {
                Location = new Point((UprightFoot.Width - Width) / 2, 0, 0),
            };
        }

        public override void Draw(IDrawer drawer)
        {
            // Top draw mutes the foot.
            drawer.Save();
            drawer.Translate(Location.X, Location.Y);
            drawer.DrawFillRectangle(-(Width / 2), -(Depth / 2), Width, Depth);
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            PlaceFront(drawer);
            GetFoot()?.DrawFront(drawer);
            drawer.DrawFillRectangle(-(Width / 2), Z, Width, Height);
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            // The side view translates by Location.Y only, so no Location.Z shift is applied here.
            drawer.Translate(Location.Y, 0);
            GetFoot()?.DrawSide(drawer);
            drawer.DrawFillRectangle(-(Depth / 2), Z, Depth, Height);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            GetFoot()?.Render(drawer);
            drawer.DrawCube(-(Width / 2), -(Depth / 2), Z, Width, Depth, Height);
            drawer.Restore();
        }
    }
}
