using Foundation.Canvas;

namespace Utils.Model
{
  /// <summary>
  /// Draws one primitive of the model on a 2D surface.
  /// </summary>
  public abstract class Drawer
  {
    public Primitive Primitive;

    protected Drawer(Primitive Primitive)
    {
      this.Primitive = Primitive;
    }

    public abstract void Draw(IGraphics2D G);
  }
}
