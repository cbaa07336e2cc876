namespace Utils.Model
{
  /// <summary>
  /// Base of the model's drawable primitives.
  /// </summary>
  public class Primitive
  {
    public Expression<bool> Visible = new Expression<bool>(true);
  }
}
