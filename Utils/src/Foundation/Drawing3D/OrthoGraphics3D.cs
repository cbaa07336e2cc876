/*
 * Turns 3D drawing calls into flat orthographic views on a 2D graphics target. Drawing calls do
 * not paint right away. DrawMesh splits each mesh into one-triangle and one-edge faces and
 * transforms their vertices with the current context matrix. Each face is stored with the
 * context's fill and edge colours. DrawFront, DrawSide and DrawTop later project the stored faces
 * by dropping one axis. They paint the faces group by group along that axis, so later groups cover
 * earlier ones. The matrix and colours live in a context that Save and Restore push and pop; a
 * material contributes only its colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation.Canvas;
using Utils.Core;
using Color = System.Drawing.Color;

namespace Foundation.Drawing3D
{
    public class OrthoGraphics3D : IDrawer3D
    {
        /// <summary>
        /// One stored primitive, a single triangle or a single edge, in transformed coordinates
        /// with its colours; its indices refer only to its own two or three vertices.
        /// </summary>
        class Face
        {
            internal Color Contour;
            internal List<Edge3> Edges;
            internal Color Fill;
            internal List<Triangle3> Triangles;
            internal List<Vertex3> Vertices;

            /// <summary>
            /// The average of the face's vertices, used as its depth key. For example, (0,0,0),
            /// (3,0,0) and (0,3,3) give (1,1,1); a face with no vertices yields the origin.
            /// </summary>
            public Vertex3 Middle
            {
                get
                {
                    var result = new Vertex3();
                    foreach (var v in Vertices)
                    {
                        result.X += v.X;
                        result.Y += v.Y;
                        result.Z += v.Z;
                    }
                    if (Vertices.Count <= 0)
                        return result;
                    result.X /= Vertices.Count;
                    result.Y /= Vertices.Count;
                    result.Z /= Vertices.Count;
                    return result;
                }
            }
        }

        private readonly Dictionary<string, Action<IDrawer3D>> _blocks;
        /// <summary>
        /// Maps the generated material names to their colours; entries are never removed.
        /// </summary>
        private readonly Dictionary<string, Color> _colors;
        private readonly Stack<Context> _contexts;
        private readonly IGraphics2D _drawer;

        private readonly List<Face> _faces;
        /// <summary>
        /// Names of blocks being rendered, so a block that inserts itself is skipped instead of
        /// recursing.
        /// </summary>
        private readonly HashSet<string> _inserting;

        private Context _context;

        public OrthoGraphics3D(IGraphics2D drawer)
        {
            _drawer = drawer;
            _faces = new List<Face>();
            _blocks = new Dictionary<string, Action<IDrawer3D>>();
            _inserting = new HashSet<string>();
            _colors = new Dictionary<string, Color>();
            _contexts = new Stack<Context>();
            // A face drawn before any material or edge colour is set is filled white and outlined
            // black.
            _context = new Context { FillColor = Color.White, ForeColor = Color.Black };
        }

        public void CreateBlock(string name, Action<IDrawer3D> renderer)
        {
            _blocks[name] = renderer;
        }

        public void InsertBlock(string name)
        {
            if (!_blocks.TryGetValue(name, out var renderer))
                return;
            if (!_inserting.Add(name))
                return;
            try
            {
                renderer(this);
            }
            finally
            {
                _inserting.Remove(name);
            }
        }

        public void BeginGroup() { }
        public void EndGroup() { }
        public void SetLayer(string layerName) { }

        public string CreateMaterial(Material3D material)
        {
            // The name is the entry count before the add, so names run "0", "1", "2" and stay
            // unique; the same material added twice gets two names.
            var name = string.Format($"{_colors.Count}");
            _colors.Add(name, material.Color);
            return name;
        }

        public void SetMaterial(string name)
        {
            // A transparent material leaves the current fill unchanged, and a name that was never
            // created throws from the dictionary lookup.
            if (!_colors[name].Equals(Color.Transparent))
                _context.FillColor = _colors[name];
        }

        public void SetTextureScale(double scaleX, double scaleY) { }

        public void SetEdgeColor(Color color)
        {
            _context.ForeColor = color;
        }

        public void Save()
        {
            // Restore sets _context to the popped entry, dropping whatever was changed since the
            // matching Save; an unmatched Restore throws from Stack.Pop.
            _contexts.Push(_context.Clone());
        }

        public void Restore()
        {
            _context = _contexts.Pop();
        }

        public void Translate(double x, double y, double z)
        {
            _context.Matrix.Translate((float)x, (float)y, (float)z);
        }

        public void Rotate(double angle, double x, double y, double z)
        {
            _context.Matrix.Rotate((float)angle, (float)-x, (float)-y, (float)-z);
        }

        public void Scale(double x, double y, double z)
        {
            _context.Matrix.Scale((float)x, (float)y, (float)z);
        }

        public void DrawMesh(Vertex3[] vertices, Edge3[] edges, Triangle3[] triangles)
        {
            // Triangles are stored before edges, so within a depth group the mesh's fills come
            // first in the face list.
            DrawTriangles(vertices, triangles);
            DrawEdges(vertices, edges);
        }

        public void DrawFront()
        {
            // Depth keys are rounded to 5 decimals so that float noise does not split faces lying
            // in one plane; 1.0000001 and 0.9999999 both round to 1. The front view drops Y and
            // paints the groups from largest Y to smallest. For each group, fills are painted
            // before outlines.
            foreach (var z in _faces.GroupBy(x => Math.Round(x.Middle.Y, 5)).OrderByDescending(x => x.Key))
            {
                DrawViewTriangles(FrontTransform, z);
                DrawViewEdges(FrontTransform, z);
            }
        }

        public void DrawSide()
        {
            // The side view drops X and paints the groups from smallest X upward.
            foreach (var z in _faces.GroupBy(x => Math.Round(x.Middle.X, 5)).OrderBy(x => x.Key))
            {
                DrawViewTriangles(SideTransform, z);
                DrawViewEdges(SideTransform, z);
            }
        }

        public void DrawTop()
        {
            // The top view drops Z and paints the groups from smallest Z upward.
            foreach (var z in _faces.GroupBy(x => Math.Round(x.Middle.Z, 5)).OrderBy(x => x.Key))
            {
                DrawViewTriangles(TopTransform, z);
                DrawViewEdges(TopTransform, z);
            }
        }

        /// <summary>
        /// Each edge becomes its own face with no triangles, so it is painted only as a line; its
        /// fill colour has no visible effect.
        /// </summary>
        private void DrawEdges(IReadOnlyList<Vertex3> vertices, IEnumerable<Edge3> edges)
        {
            foreach (var edge in edges)
            {
                var v = new List<Vertex3>();
                var e = new List<Edge3>();
                var t = new List<Triangle3>();
                v.Add(Transform(vertices[edge.V1]));
                v.Add(Transform(vertices[edge.V2]));
                e.Add(new Edge3 { V1 = 0, V2 = 1 });
                AddFace(
                    new Face
                    {
                        Fill = _context.FillColor,
                        Contour = _context.ForeColor,
                        Vertices = v,
                        Edges = e,
                        Triangles = t
                    }
                );
            }
        }

        /// <summary>
        /// Each triangle becomes its own face with no edges, so triangles are never outlined;
        /// outlines come only from the mesh's explicit edges.
        /// </summary>
        private void DrawTriangles(IReadOnlyList<Vertex3> vertices, IEnumerable<Triangle3> triangles)
        {
            foreach (var triangle in triangles)
            {
                var v = new List<Vertex3>();
                var e = new List<Edge3>();
                var t = new List<Triangle3>();
                v.Add(Transform(vertices[triangle.V1]));
                v.Add(Transform(vertices[triangle.V2]));
                v.Add(Transform(vertices[triangle.V3]));
                t.Add(new Triangle3 { V1 = 0, V2 = 1, V3 = 2 });
                AddFace(
                    new Face
                    {
                        Fill = _context.FillColor,
                        Contour = _context.ForeColor,
                        Vertices = v,
                        Edges = e,
                        Triangles = t
                    }
                );
            }
        }

        private static PointF SideTransform(Vertex3 vertex)
        {
            return new PointF((float)vertex.Y, (float)vertex.Z);
        }

        private static PointF FrontTransform(Vertex3 vertex)
        {
            return new PointF((float)vertex.X, (float)vertex.Z);
        }

        private static PointF TopTransform(Vertex3 vertex)
        {
            return new PointF((float)vertex.X, (float)vertex.Y);
        }

        private void AddFace(Face face)
        {
            _faces.Add(face);
        }

        private void DrawViewTriangles(Func<Vertex3, PointF> transform, IEnumerable<Face> faces)
        {
            foreach (var face in faces)
            {
                // An empty fill colour skips painting, and an empty contour colour likewise skips
                // the outline in DrawViewEdges.
                if (face.Fill.IsEmpty)
                    continue;
                DrawViewTriangle(face, transform);
            }
        }

        private void DrawViewTriangle(Face face, Func<Vertex3, PointF> transform)
        {
            var points = face.Vertices.Select(transform).ToList();
            foreach (var triangle in face.Triangles)
            {
                var trianglePoints = new GenericCollection<PointF>
                {
                    points[triangle.V1],
                    points[triangle.V2],
                    points[triangle.V3]
                };
                // The background change is wrapped in Save and Restore so that it does not leak
                // into later drawing on the 2D target.
                _drawer.Save();
                _drawer.SetBackGround(face.Fill);
                _drawer.FillPolygon(trianglePoints);
                _drawer.Restore();
            }
        }

        private void DrawViewEdges(Func<Vertex3, PointF> transform, IEnumerable<Face> faces)
        {
            foreach (var face in faces)
            {
                if (face.Contour.IsEmpty)
                    continue;
                DrawViewEdge(face, transform);
            }
        }

        private void DrawViewEdge(Face face, Func<Vertex3, PointF> transform)
        {
            var points = face.Vertices.Select(transform).ToList();
            _drawer.Save();
            _drawer.SetForeGround(face.Contour);
            foreach (var edge in face.Edges)
                _drawer.DrawLine(points[edge.V1].X, points[edge.V1].Y, points[edge.V2].X, points[edge.V2].Y);
            _drawer.Restore();
        }

        private Vertex3 Transform(Vertex3 vertex)
        {
            // Goes through the float-based Vertex3D for the matrix, so projected coordinates have
            // float precision.
            return Convert(_context.Matrix.TransformVertex(Convert(vertex)));
        }

        private static Vertex3D Convert(Vertex3 vertex)
        {
            return new Vertex3D
            {
                x = (float)vertex.X,
                y = (float)vertex.Y,
                z = (float)vertex.Z
            };
        }

        private static Vertex3 Convert(Vertex3D vertex)
        {
            return new Vertex3(vertex.x, vertex.y, vertex.z);
        }

        public void DrawCylinder(double radiusX, double radiusY, double elevation)
        {
            var vertices = new List<Vertex3>();
            // Samples 25 angles from 0 to 360 in steps of 15; 360 is reached exactly, so the last
            // point repeats the first and the outline closes.
            for (float t = 0; t <= 360f; t += 15f)
            {
                var x = radiusX * MathService.Cos(t);
                var y = radiusY * MathService.Sin(t);
                vertices.Add(new Vertex3 { X = x, Y = y });
            }
            Save();
            // The ellipse is centred on the origin; shifting it by the radii moves its bounding
            // box to start at the origin in X and Y.
            Translate(radiusX, radiusY, 0);
            this.DrawExtrusion(vertices.ToArray(), elevation, true, true);
            Restore();
        }
        /// <summary>
        /// Pipes and images leave no trace in the orthographic views.
        /// </summary>
        public void DrawPipe(double radius, Vertex2[] vertices) { }
        public void DrawImage(Image image, double width, double height) { }
        public void Multiply(Matrix4x4 matrix)
        {
            // Folds the given matrix into the current context, so faces drawn after this call, and
            // before a Restore, are transformed by it as well.
            _context.Matrix.Multiply(matrix);
        }
    }
}
