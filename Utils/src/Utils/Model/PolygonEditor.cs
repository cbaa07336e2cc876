namespace Utils.Model
{
  public class PolygonEditor : Editor
  {
    /// <summary>
    /// Adds no behaviour of its own; everything comes from Editor.
    /// </summary>
    public PolygonEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
