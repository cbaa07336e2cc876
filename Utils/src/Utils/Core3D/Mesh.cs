/*
 * Collects faces, triangles and edges that render together, plus a private vertex list for
 * index-based building. AddEdge, AddFace(int[]) and AddTriangle look vertices up by their position
 * in that list, so vertices must be added before the indices that name them. CreateTire builds
 * rings of vertices this way. The bounding-box methods read only face vertices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation.Drawing3D;
using Utils.Core;

namespace Utils.Core3D
{
    public class Mesh
    {
        private readonly GenericCollection<VertexPNT> vertices = new GenericCollection<VertexPNT>();

        public Color EdgeColor;
        public GenericCollection<Edge> Edges = new GenericCollection<Edge>();
        public GenericCollection<Face> Faces = new GenericCollection<Face>();
        public Material3D FillColor = (Material3D)Color.Empty;
        public GenericCollection<Triangle> Triangles = new GenericCollection<Triangle>();

        public void AddEdge(int v1, int v2)
        {
            // The edge takes EdgeColor as it is now. Changing EdgeColor or calling SetMaterial
            // later doesn't recolour it.
            var edge = new Edge { Color = EdgeColor, V1 = GetVertex(v1), V2 = GetVertex(v2) };
            Edges.Add(edge);
        }

        public Face AddFace(int[] indices)
        {
            var face = new Face();
            foreach (int index in indices)
            {
                face.Vertices.Add(GetVertex(index));
            }
            Faces.Add(face);
            return face;
        }

        public void AddFace(Face face)
        {
            Faces.Add(face);
        }

        public void AddMesh(Mesh mesh)
        {
            // Only faces are carried over, as the same Face objects. The other mesh's triangles,
            // edges and vertex list are not.
            foreach (Face face in mesh.Faces)
            {
                AddFace(face);
            }
        }

        public void AddTriangle(int v1, int v2, int v3)
        {
            // Takes FillColor as it is at the time of the call. SetMaterial does not update
            // triangles already added.
            var triangle = new Triangle { Material = FillColor, V1 = GetVertex(v1), V2 = GetVertex(v2), V3 = GetVertex(v3) };
            Triangles.Add(triangle);
        }

        public void AddVertex(VertexPNT vertex)
        {
            vertices.Add(vertex);
        }

        public void AddVertex(float x, float y, float z)
        {
            AddVertex(new VertexPNT(x, y, z));
        }

        public void AddVertex(double x, double y, double z)
        {
            AddVertex(new VertexPNT((float)x, (float)y, (float)z));
        }

        public void CreateTire(float radiusA, float radiusB, float height, int steps)
        {
            // Two flat rings at z = 0 and z = height close the ends, and the two bands form the
            // walls at radiusA and radiusB.
            CreateDisc(radiusA, radiusB, 0f, steps);
            CreateDisc(radiusA, radiusB, height, steps);
            CreateBand(radiusA, height, steps);
            CreateBand(radiusB, height, steps);
        }

        public Vertex3D GetMaximumVertex()
        {
            var maxX = float.MinValue;
            var maxY = float.MinValue;
            var maxZ = float.MinValue;

            // Only face vertices count. With no faces, every axis stays at float.MinValue.
            foreach (VertexPNT vertex in Faces.SelectMany(face => face.Vertices))
            {
                maxX = Math.Max(vertex.V.x, maxX);
                maxY = Math.Max(vertex.V.y, maxY);
                maxZ = Math.Max(vertex.V.z, maxZ);
            }

            return Vertex3D.Create(maxX, maxY, maxZ);
        }

        public Vertex3D GetMinimumVertex()
        {
            var minX = float.MaxValue;
            var minY = float.MaxValue;
            var minZ = float.MaxValue;

            // With no faces, this stays at float.MaxValue, so GetSize3D on an empty mesh gives
            // float.MinValue - float.MaxValue, which overflows to negative infinity.
            foreach (VertexPNT vertex in Faces.SelectMany(face => face.Vertices))
            {
                minX = Math.Min(vertex.V.x, minX);
                minY = Math.Min(vertex.V.y, minY);
                minZ = Math.Min(vertex.V.z, minZ);
            }

            return Vertex3D.Create(minX, minY, minZ);
        }

        public Size3D GetSize3D()
        {
            var min = GetMinimumVertex();
            var max = GetMaximumVertex();
            // Size3D takes width, depth, height in that order, so Width is the x extent, Depth the
            // y extent and Height the z extent.
            return new Size3D(max.x - min.x, max.y - min.y, max.z - min.z);
        }

        public void Render(IDrawer3D drawer)
        {
            if (!Drawing3DQuality.Current.MergeObjectFaces)
            {
                RenderParts(drawer);
                return;
            }

            // The finally makes sure EndGroup runs, so the group is closed even when drawing a
            // part throws.
            drawer.BeginGroup();
            try
            {
                RenderParts(drawer);
            }
            finally
            {
                drawer.EndGroup();
            }
        }

        private void RenderParts(IDrawer3D drawer)
        {
            // Edges come last, so their lines are drawn after the faces and triangles.
            foreach (Face face in Faces)
            {
                face.Render(drawer);
            }

            foreach (Triangle triangle in Triangles)
            {
                triangle.Render(drawer);
            }

            foreach (Edge edge in Edges)
            {
                edge.Render(drawer);
            }
        }

        public void Render(IDrawer3D drawer, float x, float y, float z, float xRot, float yRot, float zRot)
        {
            drawer.Save();
            drawer.SetOrigin(x, y, z, xRot, yRot, zRot);
            Render(drawer);
            drawer.Restore();
        }

        public void SetMaterial(Material3D material, Color wireFrameMaterial)
        {
            FillColor = material;
            EdgeColor = wireFrameMaterial;

            // Updates the faces, FillColor and EdgeColor. Triangles and edges already in the mesh
            // keep their own colours.
            foreach (Face face in Faces)
            {
                face.FillColor = material;
                face.ForeColor = wireFrameMaterial;
            }
        }

        private void CreateBand(float radius, float height, int steps)
        {
            var bottom = new List<VertexPNT>();
            var top = new List<VertexPNT>();

            // Each angle yields a bottom and a top vertex, also appended to the vertex list so the
            // loop below can name them by index.
            foreach (float angle in GenericService.GetFloats(0f, 360f, steps))
            {
                var lower = new VertexPNT(MathService.Cos(angle) * radius, MathService.Sin(angle) * radius, 0f);
                var upper = new VertexPNT(MathService.Cos(angle) * radius, MathService.Sin(angle) * radius, height);
                bottom.Add(lower);
                top.Add(upper);
                AddVertex(lower);
                AddVertex(upper);
            }

            // Quads join angle i to angle i + 1. No quad joins the last angle back to the first,
            // so the band closes only if GetFloats ends where it starts.
            for (int i = 0; i < bottom.Count - 1; i++)
            {
                var index1 = vertices.IndexOf(bottom[i]);
                var index2 = vertices.IndexOf(top[i]);
                var index3 = vertices.IndexOf(bottom[i + 1]);
                var index4 = vertices.IndexOf(top[i + 1]);
                // The order bottom i, top i, top i+1, bottom i+1 walks round the quad instead of
                // crossing its diagonal.
                AddFace(new[] { index1, index2, index4, index3 });
            }
        }

        private void CreateDisc(float radiusA, float radiusB, float z, int steps)
        {
            var inner = new List<VertexPNT>();
            var outer = new List<VertexPNT>();

            foreach (float angle in GenericService.GetFloats(0f, 360f, steps))
            {
                var vertexA = new VertexPNT(MathService.Cos(angle) * radiusA, MathService.Sin(angle) * radiusA, z);
                var vertexB = new VertexPNT(MathService.Cos(angle) * radiusB, MathService.Sin(angle) * radiusB, z);
                inner.Add(vertexA);
                outer.Add(vertexB);
                AddVertex(vertexA);
                AddVertex(vertexB);
            }

            // Same layout as CreateBand, but each quad spans from the inner to the outer radius
            // within one z plane.
            for (int i = 0; i < inner.Count - 1; i++)
            {
                var index1 = vertices.IndexOf(inner[i]);
                var index2 = vertices.IndexOf(outer[i]);
                var index3 = vertices.IndexOf(inner[i + 1]);
                var index4 = vertices.IndexOf(outer[i + 1]);
                AddFace(new[] { index1, index2, index4, index3 });
            }
        }

        private VertexPNT GetVertex(int index)
        {
            return vertices[index];
        }
    }
}
