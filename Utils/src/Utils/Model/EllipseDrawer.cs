using Foundation.Canvas;

namespace Utils.Model
{
  public class EllipseDrawer : Drawer
  {
    private Ellipse Ellipse
    {
      get { return (Ellipse)Primitive; }
    }

    public EllipseDrawer(Primitive Primitive)
      : base(Primitive)
    {
    }

    public override void Draw(IGraphics2D G)
    {
      // Passes the corner and the full size, not the centre and radii that ArcDrawer works out.
      G.DrawEllipse(Ellipse.Point.X.Value, Ellipse.Point.Y.Value, Ellipse.Width.Value, Ellipse.Height.Value, Ellipse.ForeGround.Value, Ellipse.BackGround.Value);
    }
  }
}
