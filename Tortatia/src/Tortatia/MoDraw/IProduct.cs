/*
 * Contract for a product node with child products. It adds its quantities to a BOM and draws
 * front, layout and side views in 2D and renders in 3D.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw
{
  public interface IProduct
  {
    IEnumerable<IProduct> Children { get; }

    void Calculate(BOM quote);

    void DrawFront(IGraphics2D drawer);
    void DrawLayout(IGraphics2D drawer);

    void DrawSide(IGraphics2D drawer);

    void Render(IDrawer3D drawer);
  }
}
