/*
 * Mutable 3D point with lowercase fields. Clone and Create build new instances, and ToString
 * prints uppercase labels, for example "X: 1, Y: 2, Z: 3".
 */
namespace Utils.Core
{
    public class Vertex3D
    {
        public float x;
        public float y;
        public float z;

        public Vertex3D Clone() => new Vertex3D() { x = x, y = y, z = z };
        public static Vertex3D Create(float x, float y, float z) => new Vertex3D() { x = x, y = y, z = z };

        public override string ToString() => $"X: {x}, Y: {y}, Z: {z}";
    }
}
