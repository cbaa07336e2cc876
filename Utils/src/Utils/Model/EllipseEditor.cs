namespace Utils.Model
{
  /// <summary>
  /// Adds no behaviour of its own; everything comes from Editor.
  /// </summary>
  public class EllipseEditor : Editor
  {
    public EllipseEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
