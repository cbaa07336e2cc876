/*
 * Prices and draws one column support sized by Width. Calculate adds a single bill-of-materials
 * line, with the formatted width in the part code and the chosen Color. The front view draws
 * nothing, and the 3D view is an open six-point profile extruded across the width in the material
 * for Color.
 */
using Foundation.Drawing3D;

namespace Tortatia.Products.GrowNRoll.Components
{
    public class ColumnSupport : global::MoDraw.Product
    {
        public double Width { get; set; }

        public string Color { get; set; }

        public override void Calculate(Tortatia.MoMoney.BOM quote)
        {
            quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("RR.163.{0:0000_8TH}", Width), "", Color);
        }

        public override void DrawFront(Foundation.Drawing.IDrawer drawer)
        {
        }

        /// <summary>
        /// Open polyline 4.5 high whose middle stretch, from height 0.75 to 3.75, steps out from
        /// 0.05 to 0.625. Its first and last points differ, so the profile is not closed.
        /// </summary>
        private Foundation.Drawing3D.Vertex2[] GetPath()
        {
            return new Foundation.Drawing3D.Vertex2[]{
                                            new Foundation.Drawing3D.Vertex2(0.05, 0),
                                            new Foundation.Drawing3D.Vertex2(0.05, 0.75),
                                            new Foundation.Drawing3D.Vertex2(0.625, 0.75),
                                            new Foundation.Drawing3D.Vertex2(0.625, 3.75),
                                            new Foundation.Drawing3D.Vertex2(0.05, 3.75),
                                            new Foundation.Drawing3D.Vertex2(0.05, 4.5)
                                        };
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();

            Place(drawer);

            drawer.SetMaterial(Tortatia.MoMoney.ColorChart.GetMaterial(Color));

            // The inner Save/Restore keeps the rotated origin from reaching past the extrusion,
            // and the outer pair undoes Place; both pairs must stay balanced.
            drawer.Save();
            drawer.SetOrigin(Width, 0, 0, 90, -90, 0);

            drawer.DrawExtrusionOpened(GetPath(), Width);
            drawer.Restore();
            drawer.Restore();
        }
    }
}
