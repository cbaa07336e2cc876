// Eyeshot stand-in (see StandIn.cs): points, vectors, planes and 4x4 transformations.
using System;

namespace devDept.Geometry
{
    public class Point2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    public class Point3D : Point2D
    {
        public Point3D(double x, double y, double z) : base(x, y)
        {
            Z = z;
        }

        public double Z { get; set; }
    }

    public class Vector2D
    {
        public Vector2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    public class Vector3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3D AxisZ => new Vector3D(0, 0, 1);

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        /// <summary>
        /// Angle of the projection on the XY plane, in radians from the X axis.
        /// </summary>
        public double AngleInXY => Math.Atan2(Y, X);

        internal double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>
        /// Scales this vector in place to length 1; a zero vector stays as it is.
        /// </summary>
        public void Normalize()
        {
            var length = Length;
            if (length == 0)
                return;
            X /= length;
            Y /= length;
            Z /= length;
        }
    }

    public class IndexTriangle
    {
        public IndexTriangle(int v1, int v2, int v3)
        {
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }

        public int V1 { get; set; }

        public int V2 { get; set; }

        public int V3 { get; set; }
    }

    public class IndexLine
    {
        public IndexLine(int v1, int v2)
        {
            V1 = v1;
            V2 = v2;
        }

        public int V1 { get; set; }

        public int V2 { get; set; }
    }

    /// <summary>
    /// A plane given by its origin and two axes; a 2D point (u, v) on it is origin + u X + v Y.
    /// </summary>
    public class Plane
    {
        public Plane(Point3D origin, Vector3D axisX, Vector3D axisY)
        {
            Origin = origin;
            AxisX = axisX;
            AxisY = axisY;
        }

        public static Plane XY => new Plane(new Point3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 1, 0));

        public static Plane YX => new Plane(new Point3D(0, 0, 0), new Vector3D(0, 1, 0), new Vector3D(1, 0, 0));

        public static Plane XZ => new Plane(new Point3D(0, 0, 0), new Vector3D(1, 0, 0), new Vector3D(0, 0, 1));

        public Point3D Origin { get; }

        public Vector3D AxisX { get; }

        public Vector3D AxisY { get; }

        internal Point3D PointAt(double u, double v)
        {
            return new Point3D(Origin.X + u * AxisX.X + v * AxisY.X,
                               Origin.Y + u * AxisX.Y + v * AxisY.Y,
                               Origin.Z + u * AxisX.Z + v * AxisY.Z);
        }

        /// <summary>
        /// The same plane moved so that its origin is the point (u, v) of this one.
        /// </summary>
        internal Plane MovedTo(double u, double v)
        {
            return new Plane(PointAt(u, v), AxisX, AxisY);
        }

        internal Plane TransformedBy(Transformation transformation)
        {
            return new Plane(transformation.Apply(Origin), transformation.ApplyToVector(AxisX), transformation.ApplyToVector(AxisY));
        }
    }

    /// <summary>
    /// A 4x4 matrix acting on column vectors: the translation is in the last column.
    /// </summary>
    public class Transformation
    {
        private readonly double[,] _m = new double[4, 4];

        /// <summary>
        /// The identity.
        /// </summary>
        public Transformation()
        {
            for (var i = 0; i < 4; i++)
                _m[i, i] = 1;
        }

        /// <summary>
        /// Sixteen values, row by row when rowByRow is set, else column by column.
        /// </summary>
        public Transformation(double[] values, bool rowByRow)
        {
            for (var r = 0; r < 4; r++)
                for (var c = 0; c < 4; c++)
                    _m[r, c] = rowByRow ? values[r * 4 + c] : values[c * 4 + r];
        }

        public double this[int row, int column]
        {
            get => _m[row, column];
            set => _m[row, column] = value;
        }

        /// <summary>
        /// Makes this a pure translation.
        /// </summary>
        public void Translation(double x, double y, double z)
        {
            for (var r = 0; r < 4; r++)
                for (var c = 0; c < 4; c++)
                    _m[r, c] = r == c ? 1 : 0;
            _m[0, 3] = x;
            _m[1, 3] = y;
            _m[2, 3] = z;
        }

        public static Transformation operator *(Transformation a, Transformation b)
        {
            var result = new Transformation();
            for (var r = 0; r < 4; r++)
                for (var c = 0; c < 4; c++)
                {
                    double sum = 0;
                    for (var k = 0; k < 4; k++)
                        sum += a._m[r, k] * b._m[k, c];
                    result._m[r, c] = sum;
                }

            return result;
        }

        internal static Transformation Compose(double x, double y, double z, double rotationZ, double scaleX, double scaleY, double scaleZ)
        {
            var cos = Math.Cos(rotationZ);
            var sin = Math.Sin(rotationZ);
            return new Transformation(new[]
            {
                cos * scaleX, -sin * scaleY, 0, x,
                sin * scaleX, cos * scaleY, 0, y,
                0, 0, scaleZ, z,
                0, 0, 0, 1
            }, true);
        }

        internal Point3D Apply(Point3D p)
        {
            return new Point3D(_m[0, 0] * p.X + _m[0, 1] * p.Y + _m[0, 2] * p.Z + _m[0, 3],
                               _m[1, 0] * p.X + _m[1, 1] * p.Y + _m[1, 2] * p.Z + _m[1, 3],
                               _m[2, 0] * p.X + _m[2, 1] * p.Y + _m[2, 2] * p.Z + _m[2, 3]);
        }

        internal Vector3D ApplyToVector(Vector3D v)
        {
            return new Vector3D(_m[0, 0] * v.X + _m[0, 1] * v.Y + _m[0, 2] * v.Z,
                                _m[1, 0] * v.X + _m[1, 1] * v.Y + _m[1, 2] * v.Z,
                                _m[2, 0] * v.X + _m[2, 1] * v.Y + _m[2, 2] * v.Z);
        }
    }
}
