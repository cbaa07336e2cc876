namespace Utils.Model
{
  public class PictureEditor : Editor
  {
    /// <summary>
    /// Adds no behaviour of its own; everything comes from Editor.
    /// </summary>
    public PictureEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
