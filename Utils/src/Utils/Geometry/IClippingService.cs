using Utils.Core;

namespace Utils.Geometry
{
  /// <summary>
  /// Polygon operations behind ClippingService: union, and splitting into triangles.
  /// </summary>
  internal interface IClippingService
  {
    PolygonGroup Union(PolygonGroup polygonGroupA, PolygonGroup polygonGroupB);

    GenericCollection<Polygon> ToTriStrip(PolygonGroup polygonGroup);

    GenericCollection<Polygon> TriStrip(Polygon polygon);
  }
}
