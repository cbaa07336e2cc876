namespace Utils.Model
{
  /// <summary>
  /// A named view (top, front, side, ...) of a component.
  /// </summary>
  public class View : Component
  {
  }
}
