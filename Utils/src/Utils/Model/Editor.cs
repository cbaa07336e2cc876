namespace Utils.Model
{
  /// <summary>
  /// Base of the editors of the primitives of a component: each edits the primitive it is made
  /// for.
  /// </summary>
  public abstract class Editor
  {
    public Primitive Primitive;

    protected Editor(Primitive Primitive)
    {
      this.Primitive = Primitive;
    }
  }
}
