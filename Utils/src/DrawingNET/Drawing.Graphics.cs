/*
 * Builds the drawing's record-time transform. Each operation puts its matrix in front of
 * Context.Matrix, so the latest call acts on vertices first. CreateVector applies that matrix when
 * a primitive is recorded, which fixes the stored coordinates. Later matrix changes do not move
 * nodes already added.
 */
using OpenTK;

namespace DrawingNET
{
    public partial class Drawing
    {
        public void ClearNodes()
        {
            Nodes.Clear();
        }

        Vector3 CreateVector(float x, float y, float z)
        {
            return CreateVector(new Vector3(x, y, z));
        }

        Vector3 CreateVector(Vector3 v)
        {
            // Vertices are stored already transformed, so Translate or Scale called after a DrawX
            // call does not affect that shape.
            Vector4 vt = new Vector4(Vector4.Transform(new Vector4(v, 1), Context.Matrix));
            return new Vector3(vt.X, vt.Y, vt.Z);
        }

        #region Operations 2D

        public void ClearMatrix()
        {
            Context.Matrix = Matrix4.Identity;
        }

        public void Rotate(float angle, float x, float y, float z)
        {
            // The angle is in degrees and is converted to radians for OpenTK.
            Context.Matrix = Matrix4.Mult(Matrix4.CreateFromAxisAngle(new Vector3(x, y, z), MathHelper.DegreesToRadians(angle)), Context.Matrix);
        }

        public void Rotate(float x, float y, float z)
        {
            // AxisAngle.Create turns the three values into an angle and an axis; the rotation then
            // goes through the overload above.
            AxisAngle angleAxis = AxisAngle.Create(x, y, z);
            Rotate(angleAxis.Angle, angleAxis.X, angleAxis.Y, angleAxis.Z);
        }

        public void Scale(float scale)
        {
            Scale(scale, scale, scale);
        }

        public void Scale(float x, float y, float z)
        {
            Context.Matrix = Matrix4.Mult(Matrix4.CreateScale(x, y, z), Context.Matrix);
        }

        public void ShearY(float yx, float yz)
        {
            Matrix4 m = Matrix4.Identity;
            // Row-vector form: x gains yx·y and z gains yz·y, while y is unchanged.
            m.M21 = yx;
            m.M23 = yz;
            Context.Matrix = Matrix4.Mult(m, Context.Matrix);
        }

        public void ShearZ(float zx, float zy)
        {
            Matrix4 m = Matrix4.Identity;
            // x gains zx·z and y gains zy·z, while z is unchanged.
            m.M31 = zx;
            m.M32 = zy;
            Context.Matrix = Matrix4.Mult(m, Context.Matrix);
        }

        public void Translate(float x, float y, float z)
        {
            Context.Matrix = Matrix4.Mult(Matrix4.CreateTranslation(x, y, z), Context.Matrix);
        }

        #endregion
    }
}
