/*
 * Builds an indexed mesh step by step. Vertices are appended to a list and referred to by their
 * position in it, while edges and triangles store pairs or triples of those positions. Render
 * hands copies of the three lists to a drawer. Indices are stored exactly as given.
 */
using System.Collections.Generic;
using System.Linq;

namespace Foundation.Drawing3D
{
    public class Mesh3
    {
        private List<Vertex3> Vertices { get; }
        private List<Edge3> Edges { get; }
        private List<Triangle3> Triangles { get; }

        public Mesh3()
        {
            Vertices = new List<Vertex3>();
            Edges = new List<Edge3>();
            Triangles = new List<Triangle3>();
        }

        /// <summary>
        /// The returned index is the vertex count before the add, so the first vertex is 0, the
        /// next 1, and so on.
        /// </summary>
        public int AddVertex(Vertex3 vertex)
        {
            Vertices.Add(vertex);
            return Vertices.Count - 1;
        }

        public int AddVertex(double x, double y, double z)
        {
            return AddVertex(new Vertex3
            {
                X = x,
                Y = y,
                Z = z
            });
        }

        public void AddEdge(Edge3 edge)
        {
            Edges.Add(edge);
        }

        public void AddEdge(int v1, int v2)
        {
            AddEdge(new Edge3
            {
                V1 = v1,
                V2 = v2
            });
        }

        public void AddTriangle(Triangle3 triangle)
        {
            Triangles.Add(triangle);
        }

        public void AddTriangle(int v1, int v2, int v3)
        {
            AddTriangle(new Triangle3
            {
                V1 = v1,
                V2 = v2,
                V3 = v3
            });
        }

        /// <summary>
        /// Splits the quad along the v1–v3 diagonal into (v1,v2,v3) and (v1,v3,v4), keeping the
        /// corner order of the input.
        /// </summary>
        public void AddQuad(int v1, int v2, int v3, int v4)
        {
            AddTriangle(v1, v2, v3);
            AddTriangle(v1, v3, v4);
        }

        /// <summary>
        /// Adds only the four outline edges as a closed loop; no fill is created.
        /// </summary>
        public void AddQuadEdges(int v1, int v2, int v3, int v4)
        {
            AddEdge(v1, v2);
            AddEdge(v2, v3);
            AddEdge(v3, v4);
            AddEdge(v4, v1);
        }
        
        public void Render(IDrawer3D drawer)
        {
            // ToArray copies the lists, so vertices added later do not change what this drawer
            // received.
            drawer.DrawMesh(Vertices.ToArray(), Edges.ToArray(), Triangles.ToArray());
        }

        /// <summary>
        /// Chains consecutive indices and then closes the loop, so [a,b,c] gives a–b, b–c, c–a.
        /// Last() throws on an empty list, and a single index gives one edge from the vertex to
        /// itself.
        /// </summary>
        public void AddEdges(List<int> vertices)
        {
            for (int i = 0; i < vertices.Count - 1; i++)
            {
                var v1 = vertices[i];
                var v2 = vertices[i + 1];
                AddEdge(v1, v2);
            }
            AddEdge(vertices.Last(), vertices[0]);
        }
    }
}
