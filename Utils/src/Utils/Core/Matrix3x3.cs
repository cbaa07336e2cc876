/*
 * A 2D affine transform stored as a 3x3 matrix whose fields are named row then column. The
 * translation sits in m02 and m12, and Transform treats points as column vectors. Translate,
 * Rotate and Scale each build a fresh matrix and post-multiply it onto this one, so the step
 * appended last acts on a point first. Create therefore maps a point by scaling, then rotating,
 * then moving it. Multiply and Invert compute into a clone and Copy the result back, changing the
 * instance in place, while Clone, Inversion and the static factories return new instances. The
 * Get* readers derive rotation and scale by transforming fixed test points rather than reading
 * fields directly.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Utils.Core
{
    public class Matrix3x3
    {
        /// <summary>
        /// Starts as the identity matrix.
        /// </summary>
        public Matrix3x3()
        {
            this.Reset();
        }

        public Matrix3x3 Clone()
        {
            Matrix3x3 newObject = new Matrix3x3();
            newObject.Copy(this);
            return newObject;
        }

        /// <summary>
        /// A null source leaves this matrix unchanged.
        /// </summary>
        public void Copy(Matrix3x3 source)
        {
            if (source != null)
            {
                this.m00 = source.m00;
                this.m10 = source.m10;
                this.m20 = source.m20;
                this.m01 = source.m01;
                this.m11 = source.m11;
                this.m21 = source.m21;
                this.m02 = source.m02;
                this.m12 = source.m12;
                this.m22 = source.m22;
            }
        }

        /// <summary>
        /// Example: Create(10, 0, 90, 2, 2) maps (1, 0) to (2, 0) by scaling, then to about (0, 2)
        /// by rotating, then to (10, 2) by translating.
        /// </summary>
        public static Matrix3x3 Create(float x, float y, float angle, float scaleX, float scaleY)
        {
            Matrix3x3 matrix = new Matrix3x3();
            matrix.Translate(x, y);
            matrix.Rotate(angle);
            matrix.Scale(scaleX, scaleY);
            return matrix;
        }

        /// <summary>
        /// Ratio of the transformed length of the (0,0)-(1,1) diagonal to its original length √2. A
        /// uniform scale of 3 gives 3, and scale (2, 1) gives √5 / √2, about 1.58. Translation
        /// cancels out, and rotation does not change the result.
        /// </summary>
        public float GetRealScale()
        {
            PointF p0 = this.Transform(new PointF(0f, 0f));
            PointF p = this.Transform(new PointF(1f, 1f));
            return MathService.GetDistance(p0, p) / MathService.GetDistance(new PointF(0f, 0f), new PointF(1f, 1f));
        }

        /// <summary>
        /// After Rotate(θ) the unit Y vector maps to (-sinθ, cosθ), whose angle is 90 + θ, so this
        /// returns -θ; e.g. after Rotate(30) the result is -30.
        /// </summary>
        public float GetRotation()
        {
            return -(this.GetRotation(0f, 1f) - 90f);
        }

        /// <summary>
        /// Direction in degrees of the vector (x, y) after the transform, measured from the
        /// transformed origin so that translation drops out.
        /// </summary>
        public float GetRotation(float x, float y)
        {
            PointF p = this.Transform(new PointF(0f, 0f));
            PointF p2 = this.Transform(new PointF(x, y));
            return MathService.Atan2(p2.Y - p.Y, p2.X - p.X);
        }

        /// <summary>
        /// Transformed X step of the (1, 1) diagonal, which equals m00 + m01. With rotation it
        /// mixes both columns, e.g. Rotate(90) alone gives about -1.
        /// </summary>
        public float GetScale()
        {
            PointF p = this.Transform(new PointF(0f, 0f));
            return this.Transform(new PointF(1f, 1f)).X - p.X;
        }

        /// <summary>
        /// Transformed Y step of the unit Y vector, which equals m11.
        /// </summary>
        public float GetScaleY()
        {
            PointF p = this.Transform(new PointF(0f, 0f));
            return this.Transform(new PointF(0f, 1f)).Y - p.Y;
        }

        /// <summary>
        /// Returns an inverted copy and leaves this matrix as it is; a singular matrix comes back
        /// as an unchanged copy.
        /// </summary>
        public Matrix3x3 Inversion()
        {
            Matrix3x3 matrix = this.Clone();
            matrix.Invert();
            return matrix;
        }

        /// <summary>
        /// Inverts in place as the adjugate, the transposed cofactors, divided by the determinant,
        /// which is expanded along the first column. All cofactors read this matrix's old values,
        /// so they are written into a clone and copied back only at the end. When the determinant
        /// is exactly zero the matrix stays unchanged and no error is raised.
        /// </summary>
        public void Invert()
        {
            Matrix3x3 matrix = this.Clone();
            float det = this.m00 * ((this.m11 * this.m22) - (this.m21 * this.m12)) - this.m10 * ((this.m01 * this.m22) - (this.m21 * this.m02)) + this.m20 * ((this.m01 * this.m12) - (this.m11 * this.m02));
            if (det != 0f)
            {
                matrix.m00 = (this.m11 * this.m22) - (this.m21 * this.m12);
                matrix.m10 = (this.m20 * this.m12) - (this.m10 * this.m22);
                matrix.m20 = (this.m10 * this.m21) - (this.m20 * this.m11);
                matrix.m01 = (this.m21 * this.m02) - (this.m01 * this.m22);
                matrix.m11 = (this.m00 * this.m22) - (this.m20 * this.m02);
                matrix.m21 = (this.m20 * this.m01) - (this.m00 * this.m21);
                matrix.m02 = (this.m01 * this.m12) - (this.m11 * this.m02);
                matrix.m12 = (this.m10 * this.m02) - (this.m00 * this.m12);
                matrix.m22 = (this.m00 * this.m11) - (this.m10 * this.m01);
                matrix.Multiply(1f / det);
                this.Copy(matrix);
            }
        }

        /// <summary>
        /// Post-multiplies, so this becomes this × matrix and matrix acts on points before the
        /// current transform. The sums read the old values of this, so they go into a clone before
        /// Copy. A null matrix copies the clone back and leaves this unchanged.
        /// </summary>
        public void Multiply(Matrix3x3 matrix)
        {
            Matrix3x3 m = this.Clone();
            if (matrix != null)
            {
                m.m00 = matrix.m00 * this.m00 + matrix.m10 * this.m01 + matrix.m20 * this.m02;
                m.m01 = matrix.m01 * this.m00 + matrix.m11 * this.m01 + matrix.m21 * this.m02;
                m.m02 = matrix.m02 * this.m00 + matrix.m12 * this.m01 + matrix.m22 * this.m02;
                m.m10 = matrix.m00 * this.m10 + matrix.m10 * this.m11 + matrix.m20 * this.m12;
                m.m11 = matrix.m01 * this.m10 + matrix.m11 * this.m11 + matrix.m21 * this.m12;
                m.m12 = matrix.m02 * this.m10 + matrix.m12 * this.m11 + matrix.m22 * this.m12;
                m.m20 = matrix.m00 * this.m20 + matrix.m10 * this.m21 + matrix.m20 * this.m22;
                m.m21 = matrix.m01 * this.m20 + matrix.m11 * this.m21 + matrix.m21 * this.m22;
                m.m22 = matrix.m02 * this.m20 + matrix.m12 * this.m21 + matrix.m22 * this.m22;
            }
            this.Copy(m);
        }

        /// <summary>
        /// Scales every element, including the translation and the bottom row; Invert uses it to
        /// divide the adjugate by the determinant.
        /// </summary>
        public void Multiply(float factor)
        {
            this.m00 *= factor;
            this.m10 *= factor;
            this.m20 *= factor;
            this.m01 *= factor;
            this.m11 *= factor;
            this.m21 *= factor;
            this.m02 *= factor;
            this.m12 *= factor;
            this.m22 *= factor;
        }

        /// <summary>
        /// Translation plus rotation without scale: a point is rotated about the origin, then moved
        /// by (x, y).
        /// </summary>
        public static Matrix3x3 NewXYA(float x, float y, float angle)
        {
            Matrix3x3 newMatrix = new Matrix3x3();
            newMatrix.Translate(x, y);
            newMatrix.Rotate(angle);
            return newMatrix;
        }

        /// <summary>
        /// Mirrors across the vertical line X = x: a point is shifted by -x, its X is negated, then
        /// it is shifted back. For example, with x 10 the point (13, 4) maps to (7, 4).
        /// </summary>
        public static Matrix3x3 NewYaxisMirrorMatrix(float x)
        {
            Matrix3x3 newMatrix = new Matrix3x3();
            newMatrix.Translate(x, 0f);
            newMatrix.Scale(-1f, 1f);
            newMatrix.Translate(-x, 0f);
            return newMatrix;
        }

        public void Reset()
        {
            this.m00 = 1f;
            this.m10 = 0f;
            this.m20 = 0f;
            this.m01 = 0f;
            this.m11 = 1f;
            this.m21 = 0f;
            this.m02 = 0f;
            this.m12 = 0f;
            this.m22 = 1f;
        }

        /// <summary>
        /// The angle is in degrees and (1, 0) maps to (cos, sin), so Rotate(90) turns (1, 0) into
        /// about (0, 1).
        /// </summary>
        public void Rotate(float angle)
        {
            Matrix3x3 mr = new Matrix3x3();
            mr.m00 = MathService.Cos(angle);
            mr.m10 = MathService.Sin(angle);
            mr.m01 = -MathService.Sin(angle);
            mr.m11 = MathService.Cos(angle);
            this.Multiply(mr);
        }

        /// <summary>
        /// Rotates about point instead of the origin, using the same shift, rotate, shift-back
        /// order as the mirror factory.
        /// </summary>
        public void RotateAt(float angle, PointF point)
        {
            this.Translate(point.X, point.Y);
            this.Rotate(angle);
            this.Translate(-point.X, -point.Y);
        }

        public void Scale(float x, float y)
        {
            Matrix3x3 ms = new Matrix3x3();
            ms.m00 = x;
            ms.m11 = y;
            this.Multiply(ms);
        }

        /// <summary>
        /// Copies a GDI+ Matrix, whose Elements are [M11, M12, M21, M22, OffsetX, OffsetY] in
        /// row-vector form. So M12 goes to m10, M21 goes to m01, and the offsets become m02 and
        /// m12. The bottom row is not touched, and a null matrix changes nothing.
        /// </summary>
        public void SetMatrix(Matrix matrix)
        {
            if (matrix != null)
            {
                this.m00 = matrix.Elements[0];
                this.m10 = matrix.Elements[1];
                this.m01 = matrix.Elements[2];
                this.m11 = matrix.Elements[3];
                this.m02 = matrix.Elements[4];
                this.m12 = matrix.Elements[5];
            }
        }

        /// <summary>
        /// Uses only the top two rows, so m20, m21 and m22 never affect the result; the point is
        /// mapped as M·(x, y, 1).
        /// </summary>
        public PointF Transform(PointF point)
        {
            return new PointF
            {
                X = point.X * this.m00 + point.Y * this.m01 + this.m02,
                Y = point.X * this.m10 + point.Y * this.m11 + this.m12
            };
        }

        public void Translate(float x, float y)
        {
            Matrix3x3 ms = new Matrix3x3();
            ms.m02 = x;
            ms.m12 = y;
            this.Multiply(ms);
        }

        private float m00;

        private float m01;

        private float m02;

        private float m10;

        private float m11;

        private float m12;

        private float m20;

        private float m21;

        private float m22;
    }
}
