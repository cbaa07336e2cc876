using Utils.Core;

namespace Utils.Core3D
{
    /// <summary>
    /// A mesh vertex: position V, normal N and texture coordinate T, each its own object.
    /// </summary>
    public class VertexPNT
    {
        public Vertex3D V = new Vertex3D();
        public Vertex3D N = new Vertex3D();
        public Vertex2D T = new Vertex2D();

        public VertexPNT()
        {
        }

        public VertexPNT(float x, float y, float z)
        {
            V = Vertex3D.Create(x, y, z);
        }

        public static VertexPNT Create(Vertex3D position, Vertex3D normal)
        {
            return new VertexPNT { V = position, N = normal };
        }
    }
}
