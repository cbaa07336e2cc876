namespace Utils.Model
{
  /// <summary>
  /// Adds no behaviour of its own; everything comes from Editor.
  /// </summary>
  public class CommentEditor : Editor
  {
    public CommentEditor(Primitive Primitive)
      : base(Primitive)
    {
    }
  }
}
