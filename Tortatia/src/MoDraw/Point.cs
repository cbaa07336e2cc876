/*
 * A mutable 3D coordinate value type that can be changed in place with SetLocation and Translate,
 * or copied with an offset through Translated.
 */
namespace MoDraw
{
    public struct Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point(double x, double y)
        {
            X = x;
            Y = y;
            // Points built from two coordinates lie in the Z = 0 plane.
            Z = 0;
        }

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Point Create(double x, double y, double z)
        {
            Point point;
            point.X = x;
            point.Y = y;
            point.Z = z;
            return point;
        }

        public void SetLocation(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Changes this instance; on a point read from a property, the change lands on a temporary
        /// copy. Translated returns a new point and leaves this one alone.
        /// </summary>
        public void Translate(double x, double y, double z)
        {
            X += x;
            Y += y;
            Z += z;
        }

        public Point Translated(double x, double y, double z)
        {
            return new Point(X + x, Y + y, Z + z);
        }
    }
}
