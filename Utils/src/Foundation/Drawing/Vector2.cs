/*
 * A double-precision 2D point that converts to a float PointF, one point or a whole array at a
 * time.
 */
namespace Foundation.Drawing;

using System.Collections.Generic;
using System.Drawing;

public struct Vector2
{
    public double X;
    public double Y;

    public Vector2(double x, double y)
    {
        this.X = x;
        this.Y = y;
    }

    /// <summary>
    /// Keeps the order and length of the array and narrows each coordinate to float.
    /// </summary>
    public static PointF[] Convert(Vector2[] points)
    {
        var result = new List<PointF>();
        foreach (var p in points)
        {
            result.Add(p.ToPointF());
        }
        return result.ToArray();
    }

    public PointF ToPointF()
    {
        return new PointF((float)this.X, (float)this.Y);
    }
}
