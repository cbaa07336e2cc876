/*
 * Empty common base class for Arc, Polygon and Text.
 */
namespace Utils.Geometry
{
  public class GeometryObject
  {
    public GeometryObject()
    {
    }
  }
}
