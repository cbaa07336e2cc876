using Foundation.Canvas;

namespace Utils.Model
{
  public class ObjectRefDrawer : Drawer
  {
    private ObjectRef ObjectRef
    {
      get { return (ObjectRef)Primitive; }
    }

    public ObjectRefDrawer(Primitive Primitive)
      : base(Primitive)
    {
    }

    public override void Draw(IGraphics2D G)
    {
      // The component draws itself, offset to this reference's point.
      ObjectRef.Component.Draw(G, ObjectRef.Point.X.Value, ObjectRef.Point.Y.Value);
    }
  }
}
