using Foundation.Canvas;

namespace Utils.Model
{
  public class LineDrawer : Drawer
  {
    private Line Line
    {
      get { return (Line)Primitive; }
    }

    public LineDrawer(Primitive Primitive)
      : base(Primitive)
    {
    }

    public override void Draw(IGraphics2D G)
    {
      // Sets no colour, so the line takes whatever pen the graphics already holds.
      G.DrawLine(Line.Point1.X.Value, Line.Point1.Y.Value, Line.Point2.X.Value, Line.Point2.Y.Value);
    }
  }
}
