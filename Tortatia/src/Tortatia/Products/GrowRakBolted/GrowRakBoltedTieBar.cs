/*
 * Defines a tie bar product drawn between two uprights in plan, front and 3D views. Each view
 * translates to Location, then shortens the bar by one upright width at each end.
 */
using Foundation.Drawing3D;
using Foundation;
using Tortatia.MoMoney;

using MoDraw;
using Foundation.Canvas;
using Foundation.Drawing;
using Tortatia.Products.Agriculture4D;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedTieBar : Product
    {
        public double Width { get; set; } // Defined in inches


        /// <summary>
        /// The 0.578 used in Draw and Render is half this depth, so the bar is centered on the Y of
        /// its location.
        /// </summary>
        public const double Depth = 1.156; // Defined in inches
        public const double Height = 5; // Defined in inches

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Y);
            // Example: a width W gives a bar W - 2 × Upright.Width long, starting one upright
            // width in.
            drawer.DrawFillRectangle(0 + Upright.Width, 0 - 0.578, Width - (Upright.Width * 2), Depth);

            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Z);
            // Front view places the bar vertically by Z, and it rises 5 from there.
            drawer.DrawFillRectangle(0 + Upright.Width, 0, Width - (Upright.Width * 2), Height);

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.Translate(Location.X, Location.Y, Location.Z);

            // Applies the same inset and centering as the plan view, as a translation before the
            // cube is drawn.
            drawer.Translate(Upright.Width, -0.578, 0);
            drawer.DrawCube(0, 0, 0, Width - (Upright.Width * 2), Depth, Height);

            drawer.Restore();
        }
    }
}
