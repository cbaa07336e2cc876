/*
 * Plain mutable holder of X, Y, Z components and an Angle.
 */
namespace Foundation
{
    public class AxisAngle
    {
        public double X;
        public double Y;
        public double Z;
        public double Angle;
    }
}
