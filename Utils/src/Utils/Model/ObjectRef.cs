namespace Utils.Model
{
  /// <summary>
  /// A component placed inside another one, at Point.
  /// </summary>
  public class ObjectRef : Primitive
  {
    public ControlPoint Point = new ControlPoint();
    public Component Component = new Component();
  }
}
