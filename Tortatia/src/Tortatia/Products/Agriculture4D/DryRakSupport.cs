/*
 * Draws a support as a bent pipe. In side view it is a white bar as wide as the pipe and 2.75
 * tall. In 3D the pipe path is stored once as a named block and inserted at each support's
 * placement.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Vertex2 = Foundation.Drawing3D.Vertex2;

namespace Tortatia.Products.Agriculture4D
{
    public class DryRakSupport : Product
    {
        private const string BlockName = "DryRakSupport";

        private const double Radius = 0.156;

        public double Depth { get; set; }

        public string Color { get; set; }

        public override void DrawFront(IDrawer drawer)
        {
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Z);
            drawer.SetBackColor(Color4.White);

            // The rectangle is centered on the location in X and rises 2.75, the same as the
            // pipe's vertical steps.
            drawer.DrawFillRectangle(-Radius, -2.75, Radius*2, 2.75);

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            Place(drawer);
            // RenderSingle is static and uses only constants, so every support inserts the same
            // block content and Depth does not change it.
            drawer.CreateBlock(BlockName, RenderSingle);
            drawer.InsertBlock(BlockName);

            drawer.Restore();
        }

        private static void RenderSingle(IDrawer3D drawer)
        {
            // Move to 3/8 top right corner instead of center
            drawer.Translate(-15.78125, 0, -1.531);

            // The X components add up to 31.5625, twice the 15.78125 shift. The other components
            // cancel to zero, so the sequence of points mirrors itself about the middle point.
            drawer.DrawPipe(Radius, new[]
            {
                new Vertex2(0, -1.219),
                new Vertex2(14, 0),
                new Vertex2(0, 2.75),
                new Vertex2(3.5625, 0),
                new Vertex2(0, -2.75),
                new Vertex2(14, 0),
                new Vertex2(0, 1.219),
            });
        }
    }
}
