/*
 * Mutable 2D point whose Clone copies X and Y into a new instance.
 */
namespace Utils.Core
{
    public class Vertex2D
    {
        public float X;
        public float Y;

        public Vertex2D Clone() => new Vertex2D() { X = X, Y = Y };
    }
}
