/*
 * A spacer bar of a given width that joins the two faces of double-faced shelving. It draws as a
 * 0.5-high strip in front view and as a 1 by 1 bar in 3D. Pricing adds one BOM line for it.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Dalmeto
{
  public class DalmetoSpacer : IProduct
  {
    public float Width { get; set; }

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
      drawer.DrawRectangle(0, 0, Width, 0.5, Color.Black, Color.White);
    }

    public void DrawSide(IGraphics2D drawer)
    {
    }

    public void Render(IDrawer3D drawer)
    {
      drawer.Save();
      drawer.Translate(0, 0, 0);

      // Offset 0.625 on y with a 1 by 1 cross-section, the same beam profile as the plan view.
      drawer.DrawCube(0, 0.625, 0, Width, 1, 1);

      drawer.Restore();
    }

    public void Calculate(BOM quote)
    {
      // Adds one piece per spacer, with a part code built from Width through BOM.Format.
      quote.AddProduct(1, BOM.Format("CW.RSP.{0:8TH}", Width), "", "", Material.MaterialEnum.Normal);
    }
  }
}
