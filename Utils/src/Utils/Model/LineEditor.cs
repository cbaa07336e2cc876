namespace Utils.Model
{
  /// <summary>
  /// Adds no behaviour of its own; everything comes from Editor.
  /// </summary>
  public class LineEditor : Editor
  {
    public LineEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
