/*
 * Prices and draws one column support of a given width and color. Calculate adds one part whose
 * code embeds Width. Render places the part, applies the material for Color, and extrudes a fixed
 * stepped profile along Width. The front view draws nothing.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using MoDraw;

namespace Tortatia.Products.RackNRoll.Components
{
    public class ColumnSupport : Product
    {
        public double Width { get; set; }
        public string Color { get; set; }

        public override void Calculate(BOM quote)
        {
            // One unit per support; Width is written into the code through the 0000_8TH pattern
            // that BOM.Format handles.
            quote.AddProduct(1, BOM.Format("RR.162.{0:0000_8TH}", Width), "");
        }

        public override void DrawFront(IDrawer drawer)
        {
        }

        private Vertex2[] GetPath()
        {
            // Open profile with a 0.575-deep step between heights 0.75 and 3.75, out of a 4.5
            // total height.
            return new[] {
                new Vertex2(0.05, 0),
                new Vertex2(0.05, 0.75),
                new Vertex2(0.625, 0.75),
                new Vertex2(0.625, 3.75),
                new Vertex2(0.05, 3.75),
                new Vertex2(0.05, 4.5)
            };
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetMaterial(ColorChart.GetMaterial(Color));
            drawer.Save();
            // The inner Save/Restore limits the rotated origin at x = Width to the extrusion. The
            // outer pair brackets Place and the material change.
            drawer.SetOrigin(Width, 0, 0, 90, -90, 0);
            drawer.DrawExtrusionOpened(GetPath(), Width);
            drawer.Restore();
            drawer.Restore();
        }
    }
}
