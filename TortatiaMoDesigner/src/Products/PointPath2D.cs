/*
 * One point of a 2D outline, given by X and Y strings. It is optionally offset by the previous
 * vertex, then passed through a chain of orientations, each a rotation plus a translation built
 * with System.Numerics. Only the X and Y of the result are returned.
 */
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDesigner.Scripting;
using System.Collections.Generic;
using System.Numerics;

namespace Tortatia.MoDesigner.Products
{
    public class PointPath2D : IPath2D
    {
        public List<Orientation> Transformations { get; set; }

        public string X { get; set; }
        public string Y { get; set; }

        public bool IsRelative { get; set; }

        public PointPath2D()
        {
            X = "0";
            Y = "0";

            Transformations = new List<Orientation>();
        }

        public IList<Vertex2> GetVertices(Vertex2 last)
        {
            var x = X.FloatValue();
            var y = Y.FloatValue();

            var vertex = new Vector3()
            {
                X = x,
                Y = y
            };

            // The relative offset is added before the transforms run, so the previous vertex's
            // position is transformed along with this point.
            if (IsRelative)
            {
                vertex.X += (float)last.X;
                vertex.Y += (float)last.Y;
            }

            var matrix4X4 = Matrix4x4.Identity;

            foreach (var orientation in Transformations)
            {
                var yRot = MathHelper.DegreesToRadians(orientation.YRot.FloatValue());
                var xRot = MathHelper.DegreesToRadians(orientation.XRot.FloatValue());
                var zRot = MathHelper.DegreesToRadians(orientation.ZRot.FloatValue());

                // YRot, XRot and ZRot are passed as yaw, pitch and roll, which System.Numerics
                // applies about the Y, X and Z axes.
                var rotation = Matrix4x4.CreateFromQuaternion(Quaternion.CreateFromYawPitchRoll((float)yRot, (float)xRot, (float)zRot));

                // Each orientation's rotation, then its translation, is multiplied onto the front
                // of the matrix. Vector3.Transform multiplies the row vector by the matrix, so the
                // vertex is first moved by the last orientation's translation, then its rotation,
                // then by earlier orientations in reverse list order. For example, (0, 0) with one
                // orientation of X 10 and ZRot 90 becomes about (0, 10).
                matrix4X4 = Matrix4x4.Multiply(rotation, matrix4X4);

                matrix4X4 = Matrix4x4.Multiply(
                    Matrix4x4.CreateTranslation(
                        orientation.X.FloatValue(),
                        orientation.Y.FloatValue(),
                        orientation.Z.FloatValue()), matrix4X4);
            }

            // The vertex is transformed by matrix4X4 and returned.
            vertex = Vector3.Transform(vertex, matrix4X4);

            return new List<Vertex2>()
            {
                new Vertex2()
                {
                    X = vertex.X,
                    Y = vertex.Y
                }
            };
        }

        public override string ToString() => "X = " + X + ", Y = " + Y;
    }
}
