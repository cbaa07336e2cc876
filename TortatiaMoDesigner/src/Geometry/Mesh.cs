/*
 * Holds a named mesh: a material name plus vertex, triangle and edge lists. The constructor
 * creates all three lists empty, so callers can add to them directly.
 */
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Geometry
{
    public class Mesh
    {
        public Mesh()
        {
            Vertices = new List<Vertex3>();
            Triangles = new List<Triangle>();
            Edges = new List<Edge>();
        }

        public string Name { get; set; }

        public string Material { get; set; }

        public List<Edge> Edges { get; set; }

        public List<Triangle> Triangles { get; set; }

        public List<Vertex3> Vertices { get; set; }

        public override string ToString()
        {
            return "Mesh - " + Name;
        }
    }
}
