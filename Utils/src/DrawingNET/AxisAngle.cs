/*
 * Converts a rotation given as three Euler angles in degrees into an axis and an angle in degrees.
 * Create turns the degrees into radians and builds one quaternion per axis. It multiplies them in
 * the order X, Y, Z, and FromQuaternion reads the axis and angle off the product.
 */
using System;

namespace DrawingNET
{
    public class AxisAngle
    {
        public float X;
        public float Y;
        public float Z;
        public float Angle;

        /// <summary>
        /// Example: Create(90, 0, 0) builds the quaternion (0.7071, 0, 0, 0.7071), which gives
        /// Angle 90 and axis (1, 0, 0).
        /// </summary>
        public static AxisAngle Create(float xrot, float yrot, float zrot)
        {
            return FromQuaternion(FromEuler(OpenTK.MathHelper.DegreesToRadians(xrot), OpenTK.MathHelper.DegreesToRadians(yrot), OpenTK.MathHelper.DegreesToRadians(zrot)));
        }

        private static OpenTK.Quaternion FromEuler(float a, float b, float c)
        {
            OpenTK.Quaternion Q1 = new OpenTK.Quaternion((float) Math.Sin(a / 2), 0, 0, (float) Math.Cos(a / 2));
            OpenTK.Quaternion Q2 = new OpenTK.Quaternion(0, (float) Math.Sin(b / 2), 0, (float)Math.Cos(b / 2));
            OpenTK.Quaternion Q3 = new OpenTK.Quaternion(0, 0, (float) Math.Sin(c / 2), (float) Math.Cos(c / 2));
            return OpenTK.Quaternion.Multiply(OpenTK.Quaternion.Multiply(Q1, Q2), Q3);
        }

        private static AxisAngle FromQuaternion(OpenTK.Quaternion q)
        {
            AxisAngle Output = new AxisAngle();
            float Length = (float) Math.Sqrt(q.X * q.X + q.Y * q.Y + q.Z * q.Z);
            Output.Angle = OpenTK.MathHelper.RadiansToDegrees((float)(2 * Math.Acos(q.W)));
            // A zero vector part, as from Create(0, 0, 0), leaves the axis at (0, 0, 0) instead of
            // dividing by zero.
            if (Length != 0)
            {
                Output.X = q.X / Length;
                Output.Y = q.Y / Length;
                Output.Z = q.Z / Length;
            }
            else
            {
                Output.X = 0;
                Output.Y = 0;
                Output.Z = 0;
            }
            return Output;
        }
    }
}
