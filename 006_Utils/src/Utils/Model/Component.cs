using System.Collections;
using System.Collections.Generic;
using Foundation.Canvas;

namespace Utils.Model
{
  /// <summary>
  /// A drawing made of primitives (lines, arcs, ellipses, polygons), drawn together at a point.
  /// </summary>
  public class Component : IEnumerable<Primitive>
  {
    public List<Primitive> Primitives = new List<Primitive>();

    public void Add(Primitive primitive)
    {
      Primitives.Add(primitive);
    }

    /// <summary>
    /// Draws every visible primitive in order, with the component's origin at (x, y).
    /// </summary>
    public void Draw(IGraphics2D G, float x, float y)
    {
      G.Save();
      G.Translate(x, y);
      foreach (var primitive in Primitives)
      {
        if (primitive.Visible.Value)
          CreateDrawer(primitive)?.Draw(G);
      }
      G.Restore();
    }

    private static Drawer CreateDrawer(Primitive primitive)
    {
      switch (primitive)
      {
        case Line line:
          return new LineDrawer(line);
        case Arc arc:
          return new ArcDrawer(arc);
        case Ellipse ellipse:
          return new EllipseDrawer(ellipse);
        case Polygon polygon:
          return new PolygonDrawer(polygon);
        default:
          return null;
      }
    }

    public IEnumerator<Primitive> GetEnumerator()
    {
      return Primitives.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
