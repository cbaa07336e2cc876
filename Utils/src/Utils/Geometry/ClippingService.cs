/*
 * Static entry point for polygon union and triangulation, forwarding every call to one shared
 * NewClippingService created with the class.
 */
using Utils.Core;

namespace Utils.Geometry
{
  public static class ClippingService
  {
    public static PolygonGroup Union(PolygonGroup polygonGroupA, PolygonGroup polygonGroupB)
    {
      return Service.Union(polygonGroupA, polygonGroupB);
    }
    public static GenericCollection<Polygon> ToTriStrip(PolygonGroup polygonGroup)
    {
      return Service.ToTriStrip(polygonGroup);
    }
    public static GenericCollection<Polygon> TriStrip(Polygon source)
    {
      return Service.TriStrip(source);
    }

    static readonly IClippingService Service = new NewClippingService();
  }
}
