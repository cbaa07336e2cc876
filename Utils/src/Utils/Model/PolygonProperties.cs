namespace Utils.Model
{
  /// <summary>
  /// The property panel of a polygon.
  /// </summary>
  public class PolygonProperties : Properties
  {
  }
}
