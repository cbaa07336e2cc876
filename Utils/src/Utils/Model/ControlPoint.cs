namespace Utils.Model
{
  /// <summary>
  /// A point of a shape whose coordinates are expressions.
  /// </summary>
  public class ControlPoint
  {
    public Expression<float> X = new Expression<float>(0f);
    public Expression<float> Y = new Expression<float>(0f);
  }
}
