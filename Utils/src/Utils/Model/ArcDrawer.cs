using Foundation.Canvas;

namespace Utils.Model
{
  public class ArcDrawer : Drawer
  {
    private Arc Arc
    {
      get { return (Arc)Primitive; }
    }

    public ArcDrawer(Primitive Primitive)
      : base(Primitive)
    {
    }

    public override void Draw(IGraphics2D G)
    {
      // Save and Restore stop this foreground colour from carrying over to the primitives drawn
      // later.
      G.Save();
      G.SetForeGround(Arc.ForeGround.Value);
      // Point is the corner of the bounding box. For example, Point (10, 20) with size 40 by 30
      // gives centre (30, 35) and radii 20 and 15.
      G.DrawArc(Arc.Point.X.Value + Arc.Width.Value / 2, Arc.Point.Y.Value + Arc.Height.Value / 2, Arc.Width.Value / 2, Arc.Height.Value / 2, Arc.StartAngle.Value, Arc.EndAngle.Value);
      G.Restore();
    }
  }
}
