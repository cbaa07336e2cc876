namespace Utils.Model
{
  /// <summary>
  /// The property panel of a line.
  /// </summary>
  public class LineProperties : Properties
  {
  }
}
