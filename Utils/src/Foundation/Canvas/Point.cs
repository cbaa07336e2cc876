/*
 * A mutable pair of float coordinates, X and Y, with no behaviour.
 */
namespace Foundation.Canvas
{
    public class Point
    {
        public float X;
        public float Y;
    }
}
