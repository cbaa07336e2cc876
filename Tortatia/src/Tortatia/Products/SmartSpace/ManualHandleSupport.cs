/*
 * Quotes a handle support bar by its width and draws it as a fixed block, 0.625 deep and 4.5 tall.
 * The block extends from its location toward negative Y.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    public class ManualHandleSupport : Product
    {
        public double Depth { get { return 0.625; } }
        public double Height { get { return 4.5; } }
        public double Width { get; set; }

        public override void Calculate(Quote quote)
        {
            quote.AddProduct(1, "SSP.414.{0:0000_8TH}.S", Width);
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(Location.X, Location.Y - Depth, Width, Depth);
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Z);
            drawer.SetBackColor(Color4.White);
            // The front view centres the bar vertically on Location.Z, so at 39.5 it spans 37.25
            // to 41.75.
            drawer.DrawFillRectangle(0, -(Height / 2), Width, Height);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            // The 3D view centres on Z the same way and starts the block one Depth back in Y.
            drawer.Translate(Location.X, Location.Y - Depth, Location.Z - Height / 2);
            drawer.DrawCube(Width, Depth, Height);

            drawer.Restore();
        }
    }
}
