using Foundation.Canvas;

namespace Utils.Model
{
  public class PolygonDrawer : Drawer
  {
    private Polygon Polygon
    {
      get { return (Polygon)Primitive; }
    }

    public PolygonDrawer(Primitive Primitive)
      : base(Primitive)
    {
    }

    public override void Draw(IGraphics2D G)
    {
      // Points come from Path on each draw; the colours are passed in rather than set on the
      // graphics.
      G.DrawPolygon(Polygon.Path.GetPoints(), Polygon.ForeGround.Value, Polygon.BackGround.Value);
    }
  }
}
