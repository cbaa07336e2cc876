/*
 * Abstract renderer base that keeps the current transform plus a stack of saved ones. Nested
 * Drawing nodes push, multiply and pop, so each child's matrix composes with those of its
 * ancestors. Subclasses turn vertices into points with CreatePoint.
 */
using System.Collections.Generic;
using System.Drawing;
using OpenTK;

namespace DrawingNET {
    public abstract class Drawer {
        protected Stack<Matrix4> Matrices = new Stack<Matrix4>();
        protected Matrix4 Matrix = Matrix4.Identity;

        public PointF CreatePoint(Vector3 vector) {
            Vector3 p = CreateVector(vector);
            return new PointF(p.X, p.Y);
        }

        public Vector3 CreateVector(Vector3 vector) {
            Vector4 vt = new Vector4(Vector4.Transform(new Vector4(vector, 1), Matrix));
            return new Vector3(vt.X, vt.Y, vt.Z);
        }

        public abstract void DrawPolygon(PolygonNode polygon);

        public abstract void DrawText(TextNode text);

        public void MultMatrix(Matrix4 matrix) {
            // The new matrix is put first, so with OpenTK's row-vector transforms it acts on
            // vertices before the parents' matrices do.
            Matrix = Matrix4.Mult(matrix, Matrix);
        }

        public void PopMatrix() {
            // Must pair with an earlier PushMatrix; Stack.Pop throws InvalidOperationException
            // when the stack is empty.
            Matrix = Matrices.Pop();
        }

        public void PushMatrix() {
            Matrices.Push(Matrix);
        }
    }
}
