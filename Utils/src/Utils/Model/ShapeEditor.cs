namespace Utils.Model
{
  public class ShapeEditor : Editor
  {
    /// <summary>
    /// Adds no behaviour of its own; everything comes from Editor.
    /// </summary>
    public ShapeEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
