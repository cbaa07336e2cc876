/*
 * Plain double-precision point structs in 2D and 3D; the two-argument Vertex3 constructor places
 * the point at Z = 0.
 */
namespace Foundation.Drawing3D
{
    public struct Vertex2
    {
        public double X, Y;

        public Vertex2(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Vertex3
    {
        public double X;

        public double Y;

        public double Z;

        public Vertex3(double x, double y)
        {
            X = x;
            Y = y;
            Z = 0;
        }

        public Vertex3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
