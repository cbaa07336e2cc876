/*
 * A leaf product with no children and empty 2D views. It renders one cylinder in the golf-divider
 * material inside its own group and saved state, and adds one fixed part to the bill of materials.
 * A LongSpanGolfDivider is priced the same whatever its placement or orientation.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;

namespace Tortatia.Products.BulkNRollGen2.Components
{
    public class LongSpanGolfDivider : IProduct
    {
        public IEnumerable<IProduct> Children
        {
            get
            {
                return new List<IProduct>();
            }
        }

        public void DrawLayout(IGraphics2D drawer)
        {
        }

        public void DrawFront(IGraphics2D drawer)
        {
        }

        public void DrawSide(IGraphics2D drawer)
        {
        }

        public void Render(IDrawer3D drawer)
        {
            drawer.BeginGroup();
            drawer.Save();
            drawer.SetMaterial(MoDrawMaterials.GolfDivider);
            drawer.SetOrigin(0, 0, 0, 0, 90, 0);
            // Offsetting both cross-section axes by -5/16, half the 5/8 diameter, centres the
            // cylinder on the placeholder point. The 12-long length runs along the axis set by the
            // 90-degree origin rotation.
            drawer.DrawCylinder(-5f / 16f, -5f / 16f, 0, 5f / 8f, 5f / 8f, 12);
            drawer.Restore();
            drawer.EndGroup();
        }

        public void Calculate(BOM quote)
        {
            quote.AddProduct(1, "SS.GOLFDIV.120.01A", "", "", Material.MaterialEnum.Normal);
        }
    }
}
