namespace Utils.Model
{
  /// <summary>
  /// A named value of a component, set by the drawing that uses it (e.g. the height of the
  /// legend).
  /// </summary>
  public class Property
  {
    public string Name = "";
    public object Value;
  }
}
