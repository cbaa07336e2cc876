using System.Collections;
using System.Collections.Generic;
using Foundation.Canvas;
using Utils.Core;

namespace Utils.Model
{
  /// <summary>
  /// A drawing made of primitives (lines, arcs, ellipses, polygons), drawn together at a point.
  /// </summary>
  public class Component : IEnumerable<Primitive>
  {
    public string Name = "";
    public GenericCollection<Primitive> Primitives = new GenericCollection<Primitive>();
    public GenericCollection<Property> Properties = new GenericCollection<Property>();

    public void Add(Primitive primitive)
    {
      Primitives.Add(primitive);
    }

    /// <summary>
    /// Sets the named property, adding it when the component has none of that name.
    /// </summary>
    public void SetProperty(string name, object value)
    {
      var property = Properties.Find(x => x.Name == name);
      if (property == null)
      {
        property = new Property { Name = name };
        Properties.Add(property);
      }
      property.Value = value;
    }

    public void Draw(IGraphics2D G)
    {
      Draw(G, 0, 0);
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
      return Factory.CreateDrawer(primitive);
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
