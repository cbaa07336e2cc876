namespace Utils.Model
{
  /// <summary>
  /// A segment from Point1 to Point2, drawn with the current pen.
  /// </summary>
  public class Line : Primitive
  {
    public ControlPoint Point1 = new ControlPoint();
    public ControlPoint Point2 = new ControlPoint();

    public Line()
    {
    }

    public Line(float X1, float Y1, float X2, float Y2)
    {
      Point1.X.Value = X1;
      Point1.Y.Value = Y1;
      Point2.X.Value = X2;
      Point2.Y.Value = Y2;
    }
  }
}
