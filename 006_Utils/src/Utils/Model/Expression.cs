namespace Utils.Model
{
  /// <summary>
  /// A shape property: the value the shape is drawn with.
  /// </summary>
  public class Expression<T>
  {
    public T Value;

    public Expression()
    {
    }

    public Expression(T value)
    {
      Value = value;
    }
  }
}
