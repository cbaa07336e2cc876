using Foundation;
using Foundation.Canvas;

namespace Utils.Model
{
  public class PictureDrawer : Drawer
  {
    private Picture Picture
    {
      get { return (Picture)Primitive; }
    }

    public PictureDrawer(Primitive Primitive)
      : base(Primitive)
    {
    }

    public override void Draw(IGraphics2D G)
    {
      var image = PackageManager.Instance.GetImage(Picture.ImageLink.Value);
      // A link the package manager cannot resolve draws nothing and raises no error.
      if (image == null)
        return;
      G.DrawPicture(image, Picture.Point.X.Value, Picture.Point.Y.Value, Picture.Width.Value, Picture.Height.Value);
    }
  }
}
