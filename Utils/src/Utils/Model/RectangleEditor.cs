namespace Utils.Model
{
  public class RectangleEditor : Editor
  {
    /// <summary>
    /// Adds no behaviour of its own; everything comes from Editor.
    /// </summary>
    public RectangleEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
