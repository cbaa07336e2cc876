/*
 * Turns a sketch outline into a flat mesh. CreatePolygon copies the x and y of each vertex and
 * drops z. TriStrip splits that polygon, and each piece becomes a face at z = 0 with normal -z and
 * a transparent outline colour.
 */
using System.Drawing;
using Utils.Core;
using Utils.Geometry;

namespace Utils.Core3D
{
    public class MeshBuilder
    {
        public static Face CreateFace(Polygon Polygon)
        {
            var face = new Face();
            face.ForeColor = Color.Transparent;
            face.SetNormal(0f, 0f, -1f);

            foreach (Vertex vertex in Polygon.Vertices)
            {
                face.AddVertex(vertex.X, vertex.Y, 0f);
            }

            return face;
        }

        public static Mesh CreateMesh(SketchPath Path)
        {
            var mesh = new Mesh();

            foreach (Polygon polygon in CreatePolygon(Path).TriStrip())
            {
                mesh.AddFace(CreateFace(polygon));
            }

            return mesh;
        }

        public static Polygon CreatePolygon(SketchPath Path)
        {
            var polygon = new Polygon();

            foreach (Vertex3D vertex in Path.Vertices)
            {
                polygon.Add(vertex.x, vertex.y);
            }

            return polygon;
        }
    }
}
