using Foundation.Drawing;
using MoDraw;

namespace Tortatia.Products.SafeRAK
{
    /// <summary>
    /// The post an entry light curtain is mounted on, in the front view: a 2-wide post 60 tall on
    /// a 6-wide base plate, centred on x = 0 and standing on y = 0. It is quoted by the system.
    /// </summary>
    public class CurtainPost : Product
    {
        public const double Height = 60;

        public override void DrawFront(IDrawer drawer)
        {
            drawer.DrawRectangle(-3, 0, 6, 0.5);
            drawer.DrawRectangle(-1, 0.5, 2, Height - 0.5);
        }
    }
}
