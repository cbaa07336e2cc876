/*
 * Fixed-size column product that quotes as one part and draws centred on its X location in the
 * plan, front and 3D views. Its width, depth and height are constants.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SmartSpace
{
    public class Column : Product
    {
        public double CarriageWidth { get; set; }

        public double ColumnWidth => 11.0;

        public double Depth => 2.657;

        public double Height => 50.0;

        public override void Calculate(Quote quote)
        {
            quote.AddProduct(1.0, "SSP.106.003");
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            // Shifting left by half the width (5.5) centres the rectangle on Location.X. Save and
            // Restore keep this shift from affecting later drawing.
            drawer.Translate(-(ColumnWidth / 2.0), 0.0);
            drawer.DrawRectangle(Location.X, Location.Y, ColumnWidth, Depth);
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Z);
            drawer.SetBackColor(Color4.White);
            drawer.DrawFillRectangle(-(ColumnWidth / 2.0), 0.0, ColumnWidth, Height);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Location.X, Location.Y, Location.Z);
            // This shift is applied after moving to the location, so the cube is centred on X
            // while Y and Z start at the location.
            drawer.Translate(-(ColumnWidth / 2.0), 0.0, 0.0);
            drawer.DrawCube(ColumnWidth, Depth, Height);
            drawer.Restore();
        }
    }
}
