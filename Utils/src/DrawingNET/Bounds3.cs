/*
 * Keeps an axis-aligned box around merged points and uses NaN coordinates to mark an empty box.
 * Reset sets that mark, the NaN-aware Min and Max helpers let the first merged point replace it,
 * and IsValid tests for it. A new struct holds zeros rather than NaN, so call Reset before the
 * first Merge, or the origin becomes part of the box.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DrawingNET
{
    [StructLayout(LayoutKind.Sequential)]

    public struct Bounds3
    {
        public OpenTK.Vector3 Minimum;
        public OpenTK.Vector3 Maximum;

        public void Reset()
        {
            Minimum = new OpenTK.Vector3(float.NaN, float.NaN, float.NaN);
            Maximum = new OpenTK.Vector3(float.NaN, float.NaN, float.NaN);
        }

        /// <summary>
        /// A NaN operand is ignored, so Min(NaN, 3) is 3; only two NaNs give NaN.
        /// </summary>
        private float Min(float v1, float v2) { if (float.IsNaN(v1)) return v2; if (float.IsNaN(v2)) return v1; return Math.Min(v1, v2); }
        private float Max(float v1, float v2) { if (float.IsNaN(v1)) return v2; if (float.IsNaN(v2)) return v1; return Math.Max(v1, v2); }
        private OpenTK.Vector3 Min(OpenTK.Vector3 v1, OpenTK.Vector3 v2) { return new OpenTK.Vector3(Min(v1.X, v2.X), Min(v1.Y, v2.Y), Min(v1.Z, v2.Z)); }
        private OpenTK.Vector3 Max(OpenTK.Vector3 v1, OpenTK.Vector3 v2) { return new OpenTK.Vector3(Max(v1.X, v2.X), Max(v1.Y, v2.Y), Max(v1.Z, v2.Z)); }

        public void Merge(OpenTK.Vector3 vector)
        {
            // Example: after Reset, Merge((1, 2, 3)) sets both corners to (1, 2, 3); Merge((-1, 5,
            // 0)) then gives Minimum (-1, 2, 0) and Maximum (1, 5, 3).
            Minimum = Min(Minimum, vector);
            Maximum = Max(Maximum, vector);
        }

        public void Merge(Bounds3 bounds)
        {
            if (!bounds.IsValid()){ return; }
            Merge(bounds.Minimum);
            Merge(bounds.Maximum);
        }

        public void Multiply(OpenTK.Matrix4 matrix)
        {
            // Only the two stored corners are transformed, each as a point with w = 1.
            Minimum = new OpenTK.Vector3(OpenTK.Vector4.Transform(new OpenTK.Vector4(Minimum, 1), matrix));
            Maximum = new OpenTK.Vector3(OpenTK.Vector4.Transform(new OpenTK.Vector4(Maximum, 1), matrix));
        }

        public OpenTK.Vector3 Position
        {
            get { return Minimum; }
        }

        public OpenTK.Vector3 Size
        {
            get { return OpenTK.Vector3.Subtract(Maximum, Minimum); }
        }

        public bool Contains(OpenTK.Vector3 vector)
        {
            // Only X and Y are tested, through RectangleF, so a point on the Maximum X or Maximum
            // Y edge counts as outside.
            RectangleF R = new RectangleF(Minimum.X, Minimum.Y, Size.X, Size.Y);
            return R.Contains(vector.X, vector.Y);
        }

        public void Inflate(float value)
        {
            // X and Y each grow by value in total, half on each side; Z is unchanged.
            Minimum.X -= value / 2;
            Minimum.Y -= value / 2;
            Maximum.X += value / 2;
            Maximum.Y += value / 2;
        }

        public bool IsValid()
        {
            if (float.IsNaN(Minimum.X)) return false;
            if (float.IsNaN(Minimum.Y)) return false;
            if (float.IsNaN(Maximum.X)) return false;
            if (float.IsNaN(Maximum.Y)) return false;
            return true;
        }
    }
}
