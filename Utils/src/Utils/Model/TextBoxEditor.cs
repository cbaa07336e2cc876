namespace Utils.Model
{
  public class TextBoxEditor : Editor
  {
    /// <summary>
    /// Adds no behaviour of its own; everything comes from Editor.
    /// </summary>
    public TextBoxEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
