using System.Drawing;

namespace Utils.Model
{
  /// <summary>
  /// The part of the ellipse inscribed in the box (Point, Width, Height) that runs
  /// counterclockwise from StartAngle to EndAngle, in degrees.
  /// </summary>
  public class Arc : Shape
  {
    public Expression<float> StartAngle = new Expression<float>(0f);
    public Expression<float> EndAngle = new Expression<float>(0f);

    public Arc()
    {
    }

    public Arc(float X, float Y, float Width, float Height, float StartAngle, float EndAngle, Color ForeGround, Color BackGround)
      : base(X, Y, Width, Height, ForeGround, BackGround)
    {
      this.StartAngle.Value = StartAngle;
      this.EndAngle.Value = EndAngle;
    }
  }
}
