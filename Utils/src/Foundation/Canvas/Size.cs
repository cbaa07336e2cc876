/*
 * A mutable pair of float dimensions, Width and Height, with no behaviour.
 */
namespace Foundation.Canvas
{
    public class Size
    {
        public float Height;
        public float Width;
    }
}
