/*
 * Base row with a size and three reference points worked out from its Location: the front-right
 * and back-left corners raised by 2, and the top centre at Z + 5 + Height, matching the top of a
 * carriage's volume.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Mobile
{
    public class Row : Product
    {
        public double Width { get; set; }
        public double Length { get; set; }
        public double Height { get; set; }

        public Point GetFrontRight()
        {
            return Point.Create(Location.X + Width, Location.Y, Location.Z + 2d);
        }
        public Point GetBackLeft()
        {
            return Point.Create(Location.X, Location.Y + Length, Location.Z + 2d);
        }
        public Point GetCenterLocation()
        {
            return Point.Create(Location.X + Width / 2d, Location.Y+Length/2d, Location.Z+5d+Height);
        }
    }
}
