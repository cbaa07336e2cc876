/*
 * A float rectangle whose TopLeft is the point (X, Y + Height). Contains uses RectangleF, so
 * points on the X + Width or Y + Height edge count as outside.
 */
using System.Drawing;

namespace Foundation.Canvas
{
    public class Rectangle
    {
        public float Height;
        public float Width;
        public float X;
        public float Y;

        public PointF TopLeft { get => new PointF(X, Y + Height); }

        public bool Contains(float ptX, float ptY)
        {
            return new RectangleF(X, Y, Width, Height).Contains(ptX, ptY);
        }

        public override string ToString()
        {
            return string.Format("[X={0},Y={1},Width={2},Height={3}", X, Y, Width, Height);
        }
    }
}
