namespace Utils.Model
{
  /// <summary>
  /// Adds no behaviour of its own; everything comes from Editor.
  /// </summary>
  public class ArcEditor : Editor
  {
    public ArcEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
