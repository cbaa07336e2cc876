/*
 * Groups the parts of one frame set: a frame at the origin and, for double-faced shelving, two
 * spacers plus a second frame offset by the depth plus the spacer width. Children rebuilds this
 * list on every read, and DrawFront and Calculate forward to each part. Layout, side and 3D
 * drawing do nothing here.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Dalmeto
{
  public class DalmetoFrames : IProduct
  {
    public float ShelfDepth { get; set; }
    public float ShelvingHeight { get; set; }
    public float DoubleFaceSpacer { get; set; }
    public bool IsDoubleFace { get; set; }

    public IEnumerable<IProduct> Children
    {
      get
      {
        var ret = new List<IProduct>
        {
          new PlaceHolder
                     {
                       Location = new Location(0, 0, 0), 
                       Orientation = new Axis(0, 0, 0), 
                       Product = new DalmetoFrame { Width = ShelfDepth, Height = ShelvingHeight }
                     }
        };
        // Single-faced shelving stops at the one frame.
        if (IsDoubleFace == false) return ret;
        // Spacers sit at the back of the first frame (x = ShelfDepth), one 6 below the top and one
        // at 48, the same heights RenderShelvingSpacers uses in 3D.
        ret.Add(new PlaceHolder { Location = new Location(ShelfDepth, 0, ShelvingHeight - 6), Orientation = new Axis(0, 0, 0), Product = new DalmetoSpacer { Width = DoubleFaceSpacer } });
        ret.Add(new PlaceHolder { Location = new Location(ShelfDepth, 0, 48), Orientation = new Axis(0, 0, 0), Product = new DalmetoSpacer { Width = DoubleFaceSpacer } });
        // The second frame starts past the first frame and the spacer gap, e.g. depth 24 with
        // spacer 12 puts it at x = 36.
        ret.Add(new PlaceHolder
                  {
                    Location = new Location(ShelfDepth + DoubleFaceSpacer, 0, 0),
                    Orientation = new Axis(0, 0, 0),
                    Product = new DalmetoFrame { Width = ShelfDepth, Height = ShelvingHeight }
                  });
        return ret;
      }
    }

    public void DrawLayout(IGraphics2D drawer)
    {
    }

    public void DrawFront(IGraphics2D drawer)
    {
      foreach (var child in Children)
      {
        child.DrawFront(drawer);
      }
    }

    public void DrawSide(IGraphics2D drawer)
    {
    }

    public void Render(IDrawer3D drawer)
    {
    }

    public void Calculate(BOM quote)
    {
      foreach (var abstractProduct in Children)
      {
        abstractProduct.Calculate(quote);
      }
    }
  }
}
