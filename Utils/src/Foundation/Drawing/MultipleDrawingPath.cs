/*
 * Collects points into CurrentPath until NewPath moves it into Paths and starts an empty one, so
 * the latest points stay outside Paths until the next NewPath.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Foundation.Drawing;

public class MultipleDrawingPath
{
    public DrawingPath CurrentPath = new();

    public List<DrawingPath> Paths = new();

    /// <summary>
    /// Throws InvalidOperationException while CurrentPath is empty, as it is right after NewPath.
    /// </summary>
    public PointF Last => this.CurrentPath.Points.Last();

    public void Add(PointF point)
    {
        this.CurrentPath.Add(point);
    }

    public void Add(Vector2 vector)
    {
        AddPoint(vector.X, vector.Y);
    }

    public void AddPoint(float x, float y)
    {
        CurrentPath.Add(new PointF(x, y));
    }

    public void AddPoint(double x, double y)
    {
        AddPoint((float)x, (float)y);
    }

    public void NewPath()
    {
        this.Paths.Add(this.CurrentPath);
        this.CurrentPath = new DrawingPath();
    }
}
