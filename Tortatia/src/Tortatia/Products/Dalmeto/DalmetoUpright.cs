/*
 * Models an upright with a settable height that has no child products, draws nothing in layout
 * view and adds nothing to a bill of materials. It draws a 2.25-wide box in the front, side and 3D
 * views.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Dalmeto;

public class DalmetoUpright : IProduct {
    public float Height { get; set; }

    public IEnumerable<IProduct> Children
    {
        get
        {
            return new List<IProduct>();
        }
    }

    public void DrawLayout(IGraphics2D drawer) {}

    public void DrawFront(IGraphics2D drawer) {
        drawer.DrawRectangle(0, 0, 2.25, Height, Color.Black, Color.White);
    }

    public void DrawSide(IGraphics2D drawer) {
        drawer.DrawRectangle(0, 0, 2.25, Height, Color.Black, Color.White);
    }

    public void Render(IDrawer3D drawer) {
        drawer.DrawCube(0, 0, 0, 2.25, 2.25, this.Height);
    }

    public void Calculate(BOM quote) {}
}
