/*
 * Column support product. The part it quotes depends on the BulkRak and back-to-back flags, and
 * Width is written into the part number in the other cases. It draws as a thin rectangle in plan
 * view and, only when Show3D is set, as a cube in 3D.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.Products.Shared;

namespace Tortatia.Products.SmartSpace
{
    public class ColumnSupport : Product
    {
        public double Depth => 0.125;

        public bool HasBackToBack { get; set; }

        public double Height => 5.0;

        public bool IsBulkRak { get; set; }

        public double Width { get; set; }

        public bool Show3D { get; set; }

        public override void Calculate(Quote quote)
        {
            // IsBulkRak takes precedence over HasBackToBack: a BulkRak support always quotes the
            // width-based BulkRak part.
            if (IsBulkRak)
            {
                CalculateBulkRak(quote);
            }
            else
            {
                CalculateDefault(quote);
            }
        }

        void CalculateBulkRak(Quote quote)
        {
            quote.AddProduct(1.0, "SSP.620.558.{0:8TH}", Width);
        }

        void CalculateDefault(Quote quote)
        {
            if (HasBackToBack)
            {
                // Back-to-back supports use one fixed part whatever their Width.
                quote.AddProduct(1.0, "SSP.415.001");
            }
            else
            {
                quote.AddProduct(1.0, "SSP.414.{0:0000_8TH}", Width);
            }
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(Location.X, Location.Y, Width, Depth);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            if (!Show3D)
            {
                return;
            }

            drawer.Save();
            // The cube sits behind Location.Y by its depth and is centred vertically on
            // Location.Z. For example, Z = 20 gives a cube from 17.5 to 22.5.
            drawer.Translate(Location.X, Location.Y - Depth, Location.Z - Height / 2.0);
            drawer.DrawCube(Width, Depth, Height);
            drawer.Restore();
        }
    }
}
