using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    /// <summary>
    /// The cap that closes a floor tube at the front or rear end of the floor: 1.5 wide, 0.5 deep
    /// and 0.75 tall, centred on its X location.
    /// </summary>
    public class TubeEnder : Product
    {
        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.DrawRectangle(-0.75, 0.0, 1.5, 0.5);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetColor(Color.Black);
            drawer.DrawCube(-0.75, 0.0, 0.0, 1.5, 0.5, 0.75);
            drawer.Restore();
        }
    }
}
