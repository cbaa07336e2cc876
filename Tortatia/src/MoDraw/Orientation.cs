/*
 * A mutable value type holding X, Y and Z; SetOrientation changes only the copy it is called on.
 */
namespace MoDraw
{
    public struct Orientation
    {
        public double X;
        public double Y;
        public double Z;

        public Orientation(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public void SetOrientation(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
