/*
 * Floor plate with nothing to quote. It renders as a light-gray slab 2.5 by 2 and 0.01 thick,
 * centred on its placed origin.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    public class Plate : Product
    {
        public override void Calculate(Quote quote)
        {
            // No calculation required
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetColor(Color.LightGray);
            drawer.DrawCube(-1.25, -1, 0, 2.5, 2, .01);
            drawer.Restore();
        }
    }
}
