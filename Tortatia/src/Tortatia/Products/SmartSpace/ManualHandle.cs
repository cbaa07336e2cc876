/*
 * Places the shared ModulArtHandle geometry for a manual handle in the plan, front and 3D views.
 * Each view shifts it by 4.75 and turns it a quarter turn. Calculate adds nothing to the quote.
 */
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Rectangle = MoDraw.Rectangle;
using Tortatia.MoDesigner;
using Tortatia.MoSystems.ModulArt;

namespace Tortatia.Products.SmartSpace
{
    public class ManualHandle : Product
    {
        public double Width { get; set; }

        public override Rectangle Zone { get { return new Rectangle(0, 0, 0, 2.264F); } }

        public override void Calculate(Quote quote)
        {

        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y);
            // The plan view offsets by -4.75 and then rotates -90. The front view uses the
            // mirrored +4.75 and +90 on X and Z.
            drawer.Translate(-4.75, 0);
            drawer.Rotate(-90);

            ModulArtHandle.Instance.DrawSide(new DrawerGraphics2D(drawer), 0, 0);

            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Z);
            drawer.Translate(4.75, 0);
            drawer.Rotate(90);

            ModulArtHandle.Instance.DrawFront(new DrawerGraphics2D(drawer), 0, 0);

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Y, Location.Z);
            // The 3D view applies the same -4.75 offset and -90 turn through SetOrigin, plus a
            // small drop in Z.
            drawer.SetOrigin(-4.75, 0, -0.425F, 0, 0, -90);
            ModulArtHandle.Instance.Render(drawer);

            drawer.Restore();
        }
    }
}
