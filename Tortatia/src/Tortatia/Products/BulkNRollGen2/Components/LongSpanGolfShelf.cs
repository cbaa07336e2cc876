/*
 * A leaf shelf piece that renders a tilted deck with a thin upright and lip, and adds one sized
 * part to the bill of materials. DoubleFace only selects which part family is billed; it does not
 * change the rendered shape. Depth goes into the part code, but the rendered deck depth is fixed
 * at 13.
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
    public class LongSpanGolfShelf : IProduct
    {
        public bool DoubleFace
        {
            get;
            set;
        }

        public float Width
        {
            get;
            set;
        }

        public float Depth
        {
            get;
            set;
        }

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
            drawer.Save();
            // The 1-unit offset along Y matches the 1-unit end gap used by the side members. The
            // deck length Width - 2 then fills the span between them.
            drawer.Translate(0, 1, 0);
            drawer.Translate(1.35f, 0, 0.35f);
            // Tilts the deck 4.5 degrees about negative Y after the offsets, so the tilt pivots at
            // the offset point, not at the placeholder origin.
            drawer.Rotate(4.5, 0, -1, 0);
            drawer.DrawCube(0, 0, 0, 13, Width - 2, 0.75);
            drawer.DrawCube(0, 0, 0.75, 0.1f, Width - 2, 4);
            drawer.DrawCube(-0.382f, 0, 4.65f, 0.382f, Width - 2, 0.1f);
            drawer.Restore();
        }

        public void Calculate(BOM quote)
        {
            // The length code uses Width - 2.625; for example, Width 48 gives 45.375. Depth is
            // encoded as the second field.
            quote.AddProduct(1, DoubleFace
                ? ProductAPI.Format("4D.260.436.{0:0000_8TH}.{1:8TH}", Width - 2.625f, Depth)
                : ProductAPI.Format("BK.260.437.{0:0000_8TH}.{1:8TH}", Width - 2.625f, Depth), "", "", Material.MaterialEnum.Normal);
        }
    }
}
