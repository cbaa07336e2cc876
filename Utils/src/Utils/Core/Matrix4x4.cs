/*
 * A 3D affine transform held in sixteen public fields named row then column. The translation sits
 * in m03, m13 and m23, and TransformVertex treats vertices as column vectors. Translate, Rotate
 * and Scale build a new matrix and post-multiply it through the private Multiply overload. That
 * overload computes into a clone and copies back, so the step appended last acts on a vertex
 * first. Validate, whose calls are kept only in DEBUG builds, compares IsFinite with the
 * remembered _finite flag to notice when the elements stop being finite numbers.
 */
using System.Diagnostics;

namespace Utils.Core
{
    public class Matrix4x4
    {
        /// <summary>
        /// Starts as the identity matrix.
        /// </summary>
        public Matrix4x4()
        {
            this.Reset();
        }
        /// <summary>
        /// Copy moves only the elements, so the finite flag is carried over separately here.
        /// </summary>
        public Matrix4x4 Clone()
        {
            Matrix4x4 newObject = new Matrix4x4();
            newObject.Copy(this);
            newObject._finite = _finite;
            return newObject;
        }

        /// <summary>
        /// A null source leaves the matrix unchanged; the _finite flag is not copied.
        /// </summary>
        public void Copy(Matrix4x4 source)
        {
            if (source != null)
            {
                this.m00 = source.m00;
                this.m10 = source.m10;
                this.m20 = source.m20;
                this.m30 = source.m30;
                this.m01 = source.m01;
                this.m11 = source.m11;
                this.m21 = source.m21;
                this.m31 = source.m31;
                this.m02 = source.m02;
                this.m12 = source.m12;
                this.m22 = source.m22;
                this.m32 = source.m32;
                this.m03 = source.m03;
                this.m13 = source.m13;
                this.m23 = source.m23;
                this.m33 = source.m33;
            }
        }

        /// <summary>
        /// This becomes this × matrix; a null matrix leaves it unchanged.
        /// </summary>
        public void Multiply(Matrix4x4 matrix)
        {
            this.Multiply(matrix, "Multiply");
        }

        /// <summary>
        /// Every new element reads the old values of this, so the sums go into a clone first and
        /// Copy writes them back; a null matrix skips the copy entirely.
        /// </summary>
        private void Multiply(Matrix4x4 matrix, string operation)
        {
            Matrix4x4 m = this.Clone();
            if (matrix != null)
            {
                m.m00 = matrix.m00 * this.m00 + matrix.m10 * this.m01 + matrix.m20 * this.m02 + matrix.m30 * this.m03;
                m.m01 = matrix.m01 * this.m00 + matrix.m11 * this.m01 + matrix.m21 * this.m02 + matrix.m31 * this.m03;
                m.m02 = matrix.m02 * this.m00 + matrix.m12 * this.m01 + matrix.m22 * this.m02 + matrix.m32 * this.m03;
                m.m03 = matrix.m03 * this.m00 + matrix.m13 * this.m01 + matrix.m23 * this.m02 + matrix.m33 * this.m03;
                m.m10 = matrix.m00 * this.m10 + matrix.m10 * this.m11 + matrix.m20 * this.m12 + matrix.m30 * this.m13;
                m.m11 = matrix.m01 * this.m10 + matrix.m11 * this.m11 + matrix.m21 * this.m12 + matrix.m31 * this.m13;
                m.m12 = matrix.m02 * this.m10 + matrix.m12 * this.m11 + matrix.m22 * this.m12 + matrix.m32 * this.m13;
                m.m13 = matrix.m03 * this.m10 + matrix.m13 * this.m11 + matrix.m23 * this.m12 + matrix.m33 * this.m13;
                m.m20 = matrix.m00 * this.m20 + matrix.m10 * this.m21 + matrix.m20 * this.m22 + matrix.m30 * this.m23;
                m.m21 = matrix.m01 * this.m20 + matrix.m11 * this.m21 + matrix.m21 * this.m22 + matrix.m31 * this.m23;
                m.m22 = matrix.m02 * this.m20 + matrix.m12 * this.m21 + matrix.m22 * this.m22 + matrix.m32 * this.m23;
                m.m23 = matrix.m03 * this.m20 + matrix.m13 * this.m21 + matrix.m23 * this.m22 + matrix.m33 * this.m23;
                m.m30 = matrix.m00 * this.m30 + matrix.m10 * this.m31 + matrix.m20 * this.m32 + matrix.m30 * this.m33;
                m.m31 = matrix.m01 * this.m30 + matrix.m11 * this.m31 + matrix.m21 * this.m32 + matrix.m31 * this.m33;
                m.m32 = matrix.m02 * this.m30 + matrix.m12 * this.m31 + matrix.m22 * this.m32 + matrix.m32 * this.m33;
                m.m33 = matrix.m03 * this.m30 + matrix.m13 * this.m31 + matrix.m23 * this.m32 + matrix.m33 * this.m33;
                this.Copy(m);
            }
        }

        public void Reset()
        {
            this.m00 = 1f;
            this.m10 = 0f;
            this.m20 = 0f;
            this.m30 = 0f;
            this.m01 = 0f;
            this.m11 = 1f;
            this.m21 = 0f;
            this.m31 = 0f;
            this.m02 = 0f;
            this.m12 = 0f;
            this.m22 = 1f;
            this.m32 = 0f;
            this.m03 = 0f;
            this.m13 = 0f;
            this.m23 = 0f;
            this.m33 = 1f;
        }

        /// <summary>
        /// Rotates by angle degrees about the axis (x, y, z), using the axis as given without
        /// normalizing it. The layout places -z·sin in m10 and +z·sin in m01. So with axis (0, 0,
        /// 1) and 90 degrees, the vertex (1, 0, 0) maps to about (0, -1, 0).
        /// </summary>
        public void Rotate(float angle, float x, float y, float z)
        {
            Matrix4x4 matrix = new Matrix4x4();
            float cos = MathService.Cos(angle);
            float sin = MathService.Sin(angle);
            matrix.m00 = x * x * (1f - cos) + cos;
            matrix.m10 = x * y * (1f - cos) - z * sin;
            matrix.m20 = x * z * (1f - cos) + y * sin;
            matrix.m01 = y * x * (1f - cos) + z * sin;
            matrix.m11 = y * y * (1f - cos) + cos;
            matrix.m21 = y * z * (1f - cos) - x * sin;
            matrix.m02 = x * z * (1f - cos) - y * sin;
            matrix.m12 = y * z * (1f - cos) + x * sin;
            matrix.m22 = z * z * (1f - cos) + cos;
            this.Multiply(matrix, "Rotate");
        }

        /// <summary>
        /// Applies the top three rows only, so m30 to m33 never affect the result; a null vertex
        /// gives a new default Vertex3D rather than null.
        /// </summary>
        public Vertex3D TransformVertex(Vertex3D vertex)
        {
            Vertex3D newV = new Vertex3D();
            if (vertex != null)
            {
                newV.x = vertex.x * this.m00 + vertex.y * this.m01 + vertex.z * this.m02 + this.m03;
                newV.y = vertex.x * this.m10 + vertex.y * this.m11 + vertex.z * this.m12 + this.m13;
                newV.z = vertex.x * this.m20 + vertex.y * this.m21 + vertex.z * this.m22 + this.m23;
            }
            return newV;
        }

        public void Translate(float x, float y, float z)
        {
            Matrix4x4 matrix = new Matrix4x4();
            matrix.m03 = x;
            matrix.m13 = y;
            matrix.m23 = z;
            this.Multiply(matrix, "Translate");
        }

        public void Scale(float x, float y, float z)
        {
            Matrix4x4 matrix = new Matrix4x4();
            matrix.m00 = x;
            matrix.m11 = y;
            matrix.m22 = z;
            this.Multiply(matrix, "Scale");
        }

        /// <summary>
        /// True only when all sixteen elements are neither NaN nor infinity.
        /// </summary>
        public bool IsFinite()
        {
            return IsFinite(m00) && IsFinite(m01) && IsFinite(m02) && IsFinite(m03) &&
                    IsFinite(m10) && IsFinite(m11) && IsFinite(m12) && IsFinite(m13) &&
                    IsFinite(m20) && IsFinite(m21) && IsFinite(m22) && IsFinite(m23) &&
                    IsFinite(m30) && IsFinite(m31) && IsFinite(m32) && IsFinite(m33);
        }

        private static bool IsFinite(float value)
        {
            return !float.IsNaN(value) && !float.IsInfinity(value);
        }

        /// <summary>
        /// Reacts only when finiteness changes. The flag is updated on each change, and only a
        /// change to not finite breaks into an attached debugger. A return to finite just resets
        /// the flag.
        /// </summary>
        [Conditional("DEBUG")]
        private void Validate(string operation)
        {
            var finite = IsFinite();
            if (finite == _finite) return;

            _finite = finite;
            if (finite) return;

            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        /// <summary>
        /// Last finiteness seen by Validate; it starts true to match the identity.
        /// </summary>
        private bool _finite = true;

        public float m00;

        public float m01;

        public float m02;

        public float m03;

        public float m10;

        public float m11;

        public float m12;

        public float m13;

        public float m20;

        public float m21;

        public float m22;

        public float m23;

        public float m30;

        public float m31;

        public float m32;

        public float m33;
    }
}
