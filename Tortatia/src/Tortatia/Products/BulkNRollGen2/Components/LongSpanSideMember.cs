/*
 * A leaf rail that renders a 1.25 by 2 bar of length Width - 2, starting 1 unit in so it leaves
 * equal gaps at both ends. It bills a part whose length code is Width - 2.25; for example, Width
 * 48 gives 45.75. A LongSpanSideMember has no children and no 2D views.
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
    public class LongSpanSideMember : IProduct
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
            drawer.Save();
            drawer.DrawCube(0, 1, 0, 1.25, Width - 2, 2);
            drawer.Restore();
        }

        public void Calculate(BOM quote)
        {
            quote.AddProduct(1, ProductAPI.Format("BK.260.306.{0:0000_8TH}", Width - 2.25f), "", "", Material.MaterialEnum.Normal);
        }
    }
}
