/*
 * A tie bar that spans between the two posts of a frame. It is drawn and rendered starting 2.25
 * in, with a length of Width - 4.5, and it adds nothing to the BOM.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Dalmeto
{
  public class DalmetoTiebar : IProduct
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
      // Inset by one post width (2.25) at each end, so a frame 24 wide gets a bar 19.5 long.
      drawer.DrawRectangle(2.25, 0, Width - 4.5f, 1, Color.Black, Color.White);
    }

    public void DrawSide(IGraphics2D drawer)
    {
    }

    public void Render(IDrawer3D drawer)
    {
      drawer.DrawCube(2.25, 0.625, 0, Width - 4.5f, 1, 1);
    }

    public void Calculate(BOM quote)
    {
    }
  }
}
