using System.Drawing;

namespace Utils.Model
{
  /// <summary>
  /// The ellipse inscribed in the box (Point, Width, Height).
  /// </summary>
  public class Ellipse : Shape
  {
    public Ellipse()
    {
    }

    public Ellipse(float X, float Y, float Width, float Height, Color ForeGround, Color BackGround)
      : base(X, Y, Width, Height, ForeGround, BackGround)
    {
    }
  }
}
