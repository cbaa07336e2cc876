/*
 * Represents a rotation as a quaternion with scalar part W and vector part X, Y, Z. FromEuler
 * builds one from three angles in degrees by multiplying single-axis quaternions through Multiply.
 * AxisAngle turns one back into an angle in degrees and an axis. The fields are public and
 * mutable, and no method here normalizes them.
 */
using OpenTK;

namespace Foundation
{
    public class Quaternion
    {
        public double W;
        public double X;
        public double Y;
        public double Z;

        public AxisAngle AxisAngle
        {
            // The angle is 2·acos(W), so W = cos 45° ≈ 0.7071 with X = 0.7071 gives 90 about axis
            // (1, 0, 0). Acos returns NaN when W lies outside [-1, 1], which a unit quaternion
            // never does.
            get
            {
                var vecLen = System.Math.Sqrt(X * X + Y * Y + Z * Z);
                AxisAngle aa = new AxisAngle();
                aa.Angle = 2 * MathHelper.RadiansToDegrees((System.Math.Acos(W)));
                // A zero vector part means no rotation, so the axis is set to zeros instead of
                // dividing by zero.
                if (vecLen != 0)
                {
                    aa.X = (X / vecLen); aa.Y = (Y / vecLen); aa.Z = (Z / vecLen);
                }
                else
                {
                    aa.X = 0; aa.Y = 0; aa.Z = 0;
                }
                return aa;
            }
        }

        public static Quaternion Create(double w, double x, double y, double z)
        {
            return new Quaternion() { W = w, X = x, Y = y, Z = z };
        }

        public static Quaternion FromEuler(double a, double b, double c)
        {
            a = MathHelper.DegreesToRadians(a);
            b = MathHelper.DegreesToRadians(b);
            c = MathHelper.DegreesToRadians(c);

            var qx = Quaternion.Create(System.Math.Cos(a / 2), System.Math.Sin(a / 2), 0, 0);
            var qy = Quaternion.Create(System.Math.Cos(b / 2), 0, System.Math.Sin(b / 2), 0);
            var qz = Quaternion.Create(System.Math.Cos(c / 2), 0, 0, System.Math.Sin(c / 2));

            // The order qz·(qx·qy) matters because quaternion products are not commutative.
            var q = Quaternion.Multiply(qz, Quaternion.Multiply(qx, qy));

            return q;
        }

        /// <summary>
        /// Computes the Hamilton product qa·qb. If either argument is null, the result has all four
        /// components zero, which is not the identity rotation.
        /// </summary>
        public static Quaternion Multiply(Quaternion qa, Quaternion qb)
        {
            Quaternion q = new Quaternion();
            if (qa == null)
            {
                return q;
            }

            if (qb == null)
            {
                return q;
            }

            q.W = qa.W * qb.W - qa.X * qb.X - qa.Y * qb.Y - qa.Z * qb.Z;
            q.X = qa.W * qb.X + qa.X * qb.W + qa.Y * qb.Z - qa.Z * qb.Y;
            q.Y = qa.W * qb.Y + qa.Y * qb.W + qa.Z * qb.X - qa.X * qb.Z;
            q.Z = qa.W * qb.Z + qa.Z * qb.W + qa.X * qb.Y - qa.Y * qb.X;

            return q;
        }
    }
}
