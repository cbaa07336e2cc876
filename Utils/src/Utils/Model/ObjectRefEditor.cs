namespace Utils.Model
{
  public class ObjectRefEditor : Editor
  {
    /// <summary>
    /// Adds no behaviour of its own; everything comes from Editor.
    /// </summary>
    public ObjectRefEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
