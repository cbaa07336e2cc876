/*
 * Records whatever another drawable draws, once, and keeps it as fixed meshes. The constructor
 * renders the source into a private recorder drawer. The recorder applies its current transform to
 * every mesh vertex and discards materials, colours and non-mesh primitives. The constructor then
 * derives an axis-aligned bounding box from the recorded vertices. Render replays the stored
 * meshes to any drawer, and Create defers the whole capture until a Lazy value is first read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Utils.Core;
using System.Drawing;
using Vertex3 = Foundation.Drawing3D.Vertex3;
using Edge3 = Foundation.Drawing3D.Edge3;
using Triangle3 = Foundation.Drawing3D.Triangle3;
using Matrix4x4 = Utils.Core.Matrix4x4;

namespace Foundation.Drawing3D
{
    public class FrozenDrawable3D : IDrawable3D
    {
        /// <summary>
        /// Set once from the recorder; the vertices in it are already transformed, so they carry no
        /// dependency on later transform calls.
        /// </summary>
        private readonly List<FrozenMesh> Meshes;

        /// <summary>
        /// Minimum and Maximum stay at the origin when nothing was recorded, such as for a null
        /// source or one that draws no non-empty mesh.
        /// </summary>
        public Vertex3 Minimum { get; }
        public Vertex3 Maximum { get; }

        public bool IsEmpty => Meshes.Count == 0;

        public IEnumerable<Vertex3> Vertices
        {
            get
            {
                foreach (var mesh in Meshes)
                {
                    foreach (var vertex in mesh.Vertices)
                    {
                        yield return vertex;
                    }
                }
            }
        }

        public FrozenDrawable3D(IDrawable3D source)
        {
            var recorder = new Recorder();
            // A null source is allowed and yields an empty drawable (IsEmpty true).
            if (source != null)
                source.Render(recorder);
            Meshes = recorder.Meshes;

            var minimum = new Vertex3(0, 0, 0);
            var maximum = new Vertex3(0, 0, 0);
            // Seeding the bounds from the first vertex keeps a box that lies away from the origin
            // from being stretched to include it. For example, vertices (2,3,4) and (5,1,6) give
            // Minimum (2,1,4) and Maximum (5,3,6).
            bool first = true;
            foreach (var mesh in this.Meshes)
            {
                foreach (var vertex in mesh.Vertices)
                {
                    if (first)
                    {
                        minimum = vertex;
                        maximum = vertex;
                        first = false;
                    }
                    else
                    {
                        minimum.X = Math.Min(minimum.X, vertex.X);
                        minimum.Y = Math.Min(minimum.Y, vertex.Y);
                        minimum.Z = Math.Min(minimum.Z, vertex.Z);
                        maximum.X = Math.Max(maximum.X, vertex.X);
                        maximum.Y = Math.Max(maximum.Y, vertex.Y);
                        maximum.Z = Math.Max(maximum.Z, vertex.Z);
                    }
                }
            }

            Minimum = minimum;
            Maximum = maximum;
        }

        /// <summary>
        /// The source factory is not called here; it runs inside the Lazy factory the first time
        /// Value is read, and the frozen result is reused after that.
        /// </summary>
        public static Lazy<IDrawable3D> Create(Func<IDrawable3D> source)
        {
            return new Lazy<IDrawable3D>(
                () =>
                {
                    return new FrozenDrawable3D(source());
                }
            );
        }

        /// <summary>
        /// Meshes are passed without any Save or transform of their own, so the target drawer's
        /// current transform is applied on top of the already-transformed vertices.
        /// </summary>
        public void Render(IDrawer3D drawer)
        {
            foreach (var mesh in Meshes)
                drawer.DrawMesh(mesh.Vertices, mesh.Edges, mesh.Triangles);
        }

        private class FrozenMesh
        {
            public Vertex3[] Vertices;
            public Edge3[] Edges;
            public Triangle3[] Triangles;
        }

        /// <summary>
        /// Drawer that only captures DrawMesh output, together with the transform and block calls
        /// that affect it. Every other drawing call is a no-op, so the frozen copy holds only mesh
        /// geometry.
        /// </summary>
        private class Recorder : IDrawer3D
        {
            /// <summary>
            /// Assigning by key means a later CreateBlock with the same name replaces the earlier
            /// renderer.
            /// </summary>
            private readonly Dictionary<string, Action<IDrawer3D>> Blocks = new Dictionary<string, Action<IDrawer3D>>();
            /// <summary>
            /// Names of blocks currently being rendered; a block that inserts itself, directly or
            /// through another block, is skipped instead of recursing without end.
            /// </summary>
            private readonly HashSet<string> Inserting = new HashSet<string>();
            private readonly Stack<Matrix4x4> Matrices = new Stack<Matrix4x4>();
            private Matrix4x4 Matrix = new Matrix4x4();
            public readonly List<FrozenMesh> Meshes = new List<FrozenMesh>();

            public void CreateBlock(string name, Action<IDrawer3D> renderer)
            {
                Blocks[name] = renderer;
            }

            public void InsertBlock(string name)
            {
                // An unknown block name is ignored silently.
                if (!Blocks.TryGetValue(name, out var renderer))
                    return;
                if (!Inserting.Add(name))
                    return;
                try
                {
                    renderer(this);
                }
                finally
                {
                    // Runs even if the renderer throws, so the same block can still be inserted
                    // afterwards.
                    Inserting.Remove(name);
                }
            }

            public void DrawMesh(Vertex3[] vertices, Edge3[] edges, Triangle3[] triangles)
            {
                // A mesh with no vertices adds nothing, so it affects neither the bounds nor
                // Render.
                if (vertices == null || vertices.Length == 0)
                    return;
                // Each vertex is transformed with the matrix current at this call, so Translate or
                // Rotate calls made afterwards do not move it.
                var list = new List<Vertex3>(vertices.Length);
                foreach (var vertex in vertices)
                    list.Add(Transform(vertex));
                // Null edge or triangle arrays are stored as empty arrays, so Render never passes
                // null for them.
                Meshes.Add(new FrozenMesh
                {
                    Vertices = list.ToArray(),
                    Edges = edges ?? Array.Empty<Edge3>(),
                    Triangles = triangles ?? Array.Empty<Triangle3>()
                });
            }

            public void Save()
            {
                // Save pushes the clone and Restore pops it back into Matrix; a Restore without a
                // matching Save throws from Stack.Pop.
                Matrices.Push(Matrix.Clone());
            }

            public void Restore()
            {
                Matrix = Matrices.Pop();
            }

            public void Translate(double x, double y, double z)
            {
                Matrix.Translate((float)x, (float)y, (float)z);
            }

            public void Rotate(double angle, double x, double y, double z)
            {
                // The axis is negated before it is handed on, the same convention used by
                // OrthoGraphics3D.Rotate and Mesh3Extensions.CreateMatrix.
                Matrix.Rotate((float)angle, (float)-x, (float)-y, (float)-z);
            }

            public void Scale(double x, double y, double z)
            {
                Matrix.Scale((float)x, (float)y, (float)z);
            }

            public void Multiply(Matrix4x4 matrix)
            {
                Matrix.Multiply(matrix);
            }

            private Vertex3 Transform(Vertex3 vertex)
            {
                // The matrix works in float, so recorded coordinates keep only float precision
                // even though Vertex3 holds doubles.
                var result = Matrix.TransformVertex(
                    new Utils.Core.Vertex3D
                    {
                        x = (float)vertex.X,
                        y = (float)vertex.Y,
                        z = (float)vertex.Z
                    }
                );
                return new Vertex3((double)result.x, (double)result.y, (double)result.z);
            }

            public void BeginGroup() { }
            public void EndGroup() { }
            public void SetLayer(string layerName) { }
            /// <summary>
            /// Returns an empty name, which SetMaterial below then ignores.
            /// </summary>
            public string CreateMaterial(Material3D material) => "";
            public void SetMaterial(string name) { }
            public void SetTextureScale(double scaleX, double scaleY) { }
            public void SetEdgeColor(Color color) { }
            public void DrawCylinder(double radiusX, double radiusY, double elevation) { }
            public void DrawPipe(double radius, Vertex2[] vertices) { }
            public void DrawImage(Image image, double width, double height) { }
        }
    }
}
