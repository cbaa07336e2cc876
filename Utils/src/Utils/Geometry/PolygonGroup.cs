/*
 * A set of polygons handled as one shape, with union and triangulation passed on to
 * ClippingService.
 */
using Utils.Core;

namespace Utils.Geometry
{
  public class PolygonGroup
  {
    public GenericCollection<Polygon> Polygons;

    public PolygonGroup()
    {
      Polygons = new GenericCollection<Polygon>();
    }
    public PolygonGroup Union(PolygonGroup polygonGroup)
    {
      // Returns null when the union throws, because NewClippingService catches the error and
      // returns null.
      return ClippingService.Union(this, polygonGroup);
    }
    public GenericCollection<Polygon> ToTriStrip()
    {
      return ClippingService.ToTriStrip(this);
    }
  }
}
