namespace Utils.Model
{
  /// <summary>
  /// A text box whose text is drawn at PointText, an offset from its anchor Point.
  /// </summary>
  public class Comment : TextBox
  {
    public ControlPoint PointText = new ControlPoint();
  }
}
