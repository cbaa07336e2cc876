/*
 * Defines three long-span parts that implement IProduct with no children and empty 2D drawing
 * methods. Each renders as a single box in 3D and prices as one BOM line whose code is formatted
 * from its own size. They hold only the size properties their owner sets.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using ProductsNET;

namespace Tortatia.Products.LongSpan
{
  public class LongSpanBack : IProduct
  {
    public bool DoubleFace { get; set; }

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
    }

    public void DrawSide(IGraphics2D drawer)
    {
    }

    public void Render(IDrawer3D drawer)
    {
      // The box is offset 1.125 along the second axis and is 2.25 shorter than Width, which leaves
      // 1.125 at each end.
      drawer.DrawCube(0, 1.125, 0, 1.25, Width - 2.25f, 3.5);
    }

    public void Calculate(BOM quote)
    {
      // The length written into the code depends on the face setting: Width - 1 for double face
      // and Width - 0.625 otherwise. For Width 48 that gives 47 or 47.375, and each case uses its
      // own code suffix.
      quote.AddProduct(1,
        DoubleFace ?
          ProductAPI.Format("SS.GOLFSBS.{0:8TH}.01", Width - 2 + 1) :
          ProductAPI.Format("SS.GOLFSBS.{0:8TH}.02", Width - 2 + 1.375f));
    }
  }

  public class LongSpanBackSupport : IProduct
  {
    public float Depth { get; set; }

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
      // One box, Depth long, 0.125 thick and 5.125 high, placed at the origin.
      drawer.DrawCube(0, 0, 0, Depth, 0.125, 5.125);
    }

    public void Calculate(BOM quote)
    {
      quote.AddProduct(1,
        ProductAPI.Format("4D.GOLFSBS.SUP.{0:8TH}.01A", Depth));
    }
  }
  public class LongSpanCrossMember : IProduct
  {
    public float Depth { get; set; }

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
      // The box is inset 0.1 at each end, so it is 0.2 shorter than Depth.
      drawer.DrawCube(0.1f, 0, 0, Depth - 0.2f, 2.25, 0.75);
    }

    public void Calculate(BOM quote)
    {
      // The priced length is Depth - 0.125; for example, a depth of 36 gives 35.875.
      quote.AddProduct(1,
        ProductAPI.Format("4D.CM.{0:NNDDD}.01", Depth - 0.125f));
    }
  }
}
