/*
 * Aisle row of a given width, drawn as two lines across it set 18 in from its front and back
 * edges.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Mobile
{
    public class Aisle : Row
    {
        public static Aisle Create(double aisleWidth)
        {
            return new Aisle()
            {
                Width = aisleWidth,
            };
        }

        public string GetDescription()
        {
            return "A";
        }
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);

            // Length comes from MobileSystem.Configure; with the default 100 the lines sit at Y =
            // 18 and Y = 82.
            drawer.DrawLine(0d, 18d, 0d, Width, 18d, 0d);
            drawer.DrawLine(0d, Length - 18d, 0d, Width, Length - 18d, 0d);

            drawer.Restore();
        }
    }
}
