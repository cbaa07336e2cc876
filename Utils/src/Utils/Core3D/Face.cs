/*
 * Holds one polygon as a list of vertices, each with a position, normal and texture coordinate,
 * plus its colours. AddVertex stamps each new vertex with whatever SetNormal and SetTextureVertex
 * last set, so those calls must come before the vertices they apply to.
 */
using System.Drawing;
using Foundation.Drawing3D;
using Utils.Core;

namespace Utils.Core3D
{
    public class Face
    {
        private readonly Vertex3D CurrentNormal = new Vertex3D();
        private readonly Vertex2D CurrentTextureCoord = new Vertex2D();

        public bool Closed = true;
        public Material3D FillColor = (Material3D)Color.Empty;
        public Color ForeColor = Color.Empty;
        public GenericCollection<VertexPNT> Vertices = new GenericCollection<VertexPNT>();

        public void AddVertex(float X, float Y, float Z)
        {
            var vertex = new VertexPNT();
            // The Clone results are stored, not the shared CurrentNormal and CurrentTextureCoord
            // objects that SetNormal and SetTextureVertex overwrite.
            vertex.N = CurrentNormal.Clone();
            vertex.T = CurrentTextureCoord.Clone();
            vertex.V = Vertex3D.Create(X, Y, Z);
            Vertices.Add(vertex);
        }

        public void Render(IDrawer3D G3D)
        {
            G3D.DrawFace(this, true, false);
        }

        public void SetNormal(float X, float Y, float Z)
        {
            CurrentNormal.x = X;
            CurrentNormal.y = Y;
            CurrentNormal.z = Z;
        }

        public void SetTextureVertex(float X, float Y)
        {
            CurrentTextureCoord.X = X;
            CurrentTextureCoord.Y = Y;
        }
    }
}
