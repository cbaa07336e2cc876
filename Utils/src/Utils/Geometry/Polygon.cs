/*
 * Ordered list of Vertex with drawing flags (Draw, Fill and Color). Points can be added from
 * PointF or from coordinates and read back as PointF. Triangulation goes through ClippingService.
 */
using System;
using System.Drawing;
using System.Text;

using Utils.Core;

namespace Utils.Geometry
{
  public class Polygon : GeometryObject
  {
    public GenericCollection<Vertex> Vertices;
    public bool Draw;
    public bool Fill;
    public Color Color;
    public Polygon() : base()
    {
      Vertices = new GenericCollection<Vertex>();
    }
    public Polygon(bool draw, bool fill, Color color) : this() 
    {
      Draw = draw;
      Fill = fill;
      Color = color;
    }
    public void Add(PointF point)
    {
      Vertices.Add( new Vertex(point.X, point.Y) );
    }
    public void Add(Single x, Single y)
    {
      Vertices.Add(new Vertex(x, y));
    }
    public GenericCollection<PointF> GetPoints()
    {
      GenericCollection<PointF> result = new GenericCollection<PointF>();
      foreach (Vertex vertex in Vertices)
        result.Add( new PointF(vertex.X, vertex.Y) );
      return result;
    }
    public Vertex GetVertex(Int32 index)
    {
      return Vertices[index];
    }
    public bool IsSolid()
    {
      // System.Drawing's Color.Equals also compares how the colour was made, so Color.FromArgb(0,
      // 0, 0) does not match Color.Black here.
      return Fill && Color.Equals( Color.Black );
    }
    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();
      foreach( Vertex v in Vertices )
        builder.AppendFormat( v.ToString() );
      return builder.ToString();
    }
    public GenericCollection<Polygon> TriStrip()
    {
      return ClippingService.TriStrip(this);
    }
  }
}
