/*
 * An ordered point list; Add appends at the end and keeps duplicates.
 */
namespace Foundation.Drawing;

using System.Collections.Generic;
using System.Drawing;

public class DrawingPath
{
    public List<PointF> Points = new List<PointF>();

    public void Add(PointF point)
    {
        this.Points.Add(point);
    }
}
