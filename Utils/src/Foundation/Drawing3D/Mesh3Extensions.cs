/*
 * Adds placed, mostly flat geometry to a Mesh3: slotted panels, filled polygons and thin walls
 * raised from a 2D outline. Each builder creates one placement matrix with CreateMatrix. It pushes
 * every local point through the private AddVertex extension and wires triangles and edges from the
 * indices that come back. Local points start in the XY plane (z = 0) unless a height is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using Matrix4x4 = Utils.Core.Matrix4x4;
using Vertex3D = Utils.Core.Vertex3D;

namespace Foundation.Drawing3D
{
    public static class Mesh3Extensions
    {
        /// <summary>
        /// Euler angles are turned into an axis-angle through a quaternion, and the matrix is
        /// reset, translated and then rotated. The axis is negated the same way as in the drawers'
        /// Rotate methods.
        /// </summary>
        public static Matrix4x4 CreateMatrix(
            double x, double y, double z,
            double xrot, double yrot, double zrot
        )
        {
            var axisangle = Quaternion.FromEuler(xrot, yrot, zrot).AxisAngle;
            var result = new Matrix4x4();
            result.Reset();
            result.Translate((float)x, (float)y, (float)z);
            result.Rotate((float)axisangle.Angle, (float)-axisangle.X, (float)-axisangle.Y, (float)-axisangle.Z);
            return result;
        }

        /// <summary>
        /// Builds a panel from rows at the given posYs. The columns alternate between solid strips
        /// and slots. For example, width 10, dist 3 and slotWidth 1 give count 3 and the columns 0,
        /// 3, 4, 6, 7, 10. Even-numbered bands between rows are filled fully. Odd-numbered bands
        /// fill only the even columns (0–3, 4–6, 7–10) and outline the slots (3–4, 6–7). A final
        /// edge loop traces the outer border.
        /// </summary>
        public static void AddSlottedFaces(
            this Mesh3 mesh, double width, double[] posYs, double slotWidth, double dist,
            double x, double y, double z, double xrot, double yrot, double zrot
        )
        {
            var matrix = CreateMatrix(x, y, z, xrot, yrot, zrot);
            var vertices = new List<int>();
            var range = new List<double>();
            // A width smaller than dist gives a count of 0, which leaves a single column from 0 to
            // width.
            var count = (int)Math.Floor(width / dist);
            range.Add(0);
            // With count of 1 or less no slots are added and the row is only 0 and width;
            // the range count is kept at zero or more.
            foreach (var idx in Enumerable.Range(1, Math.Max(0, count - 1)))
            {
                range.Add(idx * dist);
                range.Add(idx * dist + slotWidth);
            }
            range.Add(width);

            foreach (var posY in posYs)
                vertices.AddRange(range.Select(posX => mesh.AddVertex(matrix, posX, posY)));

            var n = range.Count;
            // Requires at least one posY: an empty array makes the count -1, which
            // Enumerable.Range rejects. A single row adds no quads, only the border loop.
            foreach (var yIdx in Enumerable.Range(0, posYs.Length - 1))
            foreach (var xIdx in Enumerable.Range(0, n - 1))
            {
                var idx = yIdx * n + xIdx;
                var next = (yIdx + 1) * n + xIdx;
                if (yIdx % 2 == 0)
                {
                    mesh.AddQuad(vertices[idx], vertices[idx + 1], vertices[next + 1], vertices[next]);
                }
                else if (xIdx % 2 == 0)
                {
                    mesh.AddQuad(vertices[idx], vertices[idx + 1], vertices[next + 1], vertices[next]);
                }
                else
                {
                    mesh.AddQuadEdges(vertices[idx], vertices[idx + 1], vertices[next + 1], vertices[next]);
                }
            }

            // The border corners are the first and last vertex of the bottom row and the last and
            // first vertex of the top row.
            var top = (posYs.Length - 1) * n;
            var topN = top + n - 1;
            var xN = n - 1;
            mesh.AddQuadEdges(vertices[0], vertices[xN], vertices[topN], vertices[top]);
        }

        /// <summary>
        /// Despite the name, this fills a flat polygon at z = 0 and adds its outline; it gives the
        /// polygon no height. The fill fans out from the first vertex, so 5 points give (0,1,2),
        /// (0,2,3), (0,3,4). This covers a convex outline exactly. Fewer than three points produce
        /// no triangles.
        /// </summary>
        public static void AddExtrusion(
            this Mesh3 mesh,
            IEnumerable<Vertex2> vertices,
            double x, double y, double z,
            double xrot, double yrot, double zrot
        )
        {
            var matrix = CreateMatrix(x, y, z, xrot, yrot, zrot);
            var list = vertices.Select(v => mesh.AddVertex(matrix, v.X, v.Y)).ToList();
            for (int i = 0; i < list.Count - 2; i++)
            {
                var v1 = list[0];
                var v2 = list[i + 1];
                var v3 = list[i + 2];
                mesh.AddTriangle(v1, v2, v3);
            }
            mesh.AddEdges(list);
        }

        /// <summary>
        /// Each outline point gets a bottom vertex at z = 0 and a top vertex at z = height. Each
        /// consecutive pair becomes a filled and outlined side quad. The strip is open: no side
        /// joins the last point back to the first, and no caps are added.
        /// </summary>
        public static void AddExtrusionSlim(
            this Mesh3 mesh,
            IEnumerable<Vertex2> vertices,
            double height,
            double x, double y, double z,
            double xrot, double yrot, double zrot
        )
        {
            var matrix = CreateMatrix(x, y, z, xrot, yrot, zrot);
            var bottom = new List<int>();
            var top = new List<int>();
            foreach (var v in vertices)
            {
                bottom.Add(mesh.AddVertex(matrix, v.X, v.Y));
                top.Add(mesh.AddVertex(matrix, v.X, v.Y, height));
            }
            for (int i = 0; i < bottom.Count - 1; i++)
            {
                var v1 = bottom[i];
                var v2 = bottom[i + 1];
                var v3 = top[i + 1];
                var v4 = top[i];
                mesh.AddQuad(v1, v2, v3, v4);
                mesh.AddQuadEdges(v1, v2, v3, v4);
            }
        }

        /// <summary>
        /// Coordinates pass through float for the matrix, so stored vertices have float precision;
        /// z defaults to 0 for 2D outlines.
        /// </summary>
        private static int AddVertex(this Mesh3 mesh, Matrix4x4 matrix, double x, double y, double z = 0)
        {
            var v1 = matrix.TransformVertex(Vertex3D.Create((float)x, (float)y, (float)z));
            return mesh.AddVertex(v1.x, v1.y, v1.z);
        }
    }
}
