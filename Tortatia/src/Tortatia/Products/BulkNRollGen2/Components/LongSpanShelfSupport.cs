/*
 * A leaf part that renders one thin 0.1-thick, 5-tall panel along the full width, and bills a part
 * whose length code is Width - 2.625. That is the same deduction the golf shelf uses, so a support
 * and shelf built for one width carry matching length codes.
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
    public class LongSpanShelfSupport : IProduct
    {
        public float Width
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
            drawer.DrawCube(0, 0, 0, 0.1f, Width, 5);
        }

        public void Calculate(BOM quote)
        {
            quote.AddProduct(1, ProductAPI.Format("BK.260.250.{0:0000_8TH}", Width - 2.625f), "", "", Material.MaterialEnum.Normal);
        }
    }
}
