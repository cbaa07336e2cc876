using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    /// <summary>
    /// The sleeve that joins the tubes of two floors end to end, centred on its X location and
    /// spanning the 1.0 gap between the floors.
    /// </summary>
    public class TubeJoint : Product
    {
        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.DrawRectangle(-0.75, 0.0, 1.5, 1.0);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetColor(Color.LightGray);
            drawer.DrawCube(-0.75, 0.0, 0.0, 1.5, 1.0, 0.75);
            drawer.Restore();
        }
    }
}
