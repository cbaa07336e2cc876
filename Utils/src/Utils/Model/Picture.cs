namespace Utils.Model
{
  /// <summary>
  /// An image of the package manager (ImageLink, e.g. "Tortatia/Resources/None.png") drawn in the
  /// shape's box.
  /// </summary>
  public class Picture : Shape
  {
    public Expression<string> ImageLink = new Expression<string>("");
  }
}
