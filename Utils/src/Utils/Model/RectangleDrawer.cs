using Foundation.Canvas;

namespace Utils.Model
{
  public class RectangleDrawer : Drawer
  {
    private Rectangle Rectangle
    {
      get { return (Rectangle)Primitive; }
    }

    public RectangleDrawer(Primitive Primitive)
      : base(Primitive)
    {
    }

    public override void Draw(IGraphics2D G)
    {
      G.Save();
      // Translate comes before Rotate, so the rectangle turns about its Point corner, not its
      // centre. Restore undoes both.
      G.Translate(Rectangle.Point.X.Value, Rectangle.Point.Y.Value);
      G.Rotate(Rectangle.Angle.Value);
      G.DrawRectangle(0, 0, Rectangle.Width.Value, Rectangle.Height.Value, Rectangle.ForeGround.Value, Rectangle.BackGround.Value);
      G.Restore();
    }
  }
}
