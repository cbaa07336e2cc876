/*
 * Plain holder for width, depth and height. The constructor and SetSize take them in that order,
 * with height last, so callers must match it.
 */
namespace Utils.Core3D
{
    public class Size3D
    {
        public float Depth;
        public float Height;
        public float Width;

        public Size3D()
        {
        }

        public Size3D(float width, float depth, float height)
        {
            SetSize(width, depth, height);
        }

        public void SetSize(float width, float depth, float height)
        {
            Width = width;
            Depth = depth;
            Height = height;
        }

        public void SetSize(Size3D size)
        {
            Width = size.Width;
            Depth = size.Depth;
            Height = size.Height;
        }
    }
}
