/*
 * Follows the same delegation as GolfBaseShelf but is backed by LongSpanGolfSupport. Each
 * GetProduct call builds a fresh part from the shelf's width and depth and the carriage's
 * double-face flag. Pricing, side and front drawing, rendering and isometric drawing are all
 * forwarded to that part. This shelf offers depths of 15, 16 and 30.
 */
using DrawingNET;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.MoSystems.WideSpan4Dv2;
using Tortatia.Products.Shared;
using ProductsNET;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.Products.LongSpan
{
  public class GolfSupportShelf : AbstractShelf
  {
    public const string Name = "GolfSupportShelf";

    public GolfSupportShelf()
    {
      PrivateName = "Golf Bag Support";
      PrivateDescription = "Golf Bag Support";
      PrivateThickness = 5.125f;
      ImageLink = @"Tortatia/Resources/Shelves/GolfSupportShelf.png";
    }

    public override void Calculate(BOM quote, Section section)
    {
      GetProduct().Calculate(quote);
    }

    /// <summary>
    /// The CustomProduct holds DrawIsometric as a callback, and that callback builds its own part
    /// whenever it runs.
    /// </summary>
    public override IProduct2 CreateProduct()
    {
      return new CustomProduct(DrawIsometric);
    }

    public override string Description()
    {
      return "GOLF BAG SUPPORT";
    }

    public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
    {
      // Drawing is shifted to (x, y) inside Save and Restore. The width and depth arguments are
      // not passed on, because the part takes its size from the shelf.
      drawer.Save();
      drawer.Translate(x, y);
      GetProduct().DrawSide(drawer);
      drawer.Restore();
    }

    public override IEnumerable<float> GetAvailableDepths()
    {
      return new float[]
      {
        15,
        16,
        30
      };
    }

    public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
    {
      GenericCollection<ShelfSupportOption> support_options = new GenericCollection<ShelfSupportOption>();
      support_options.Add(WideSpan4Dv2Shelving.DefaultShelfSupportOption());

      return support_options;
    }

    public override void Render(IDrawer3D drawer)
    {
      GetProduct().Render(drawer);
    }

    protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
    {
      drawer.Save();
      drawer.Translate(x, y);
      GetProduct().DrawFront(drawer);
      drawer.Restore();
    }

    private void DrawIsometric(Drawing drawer)
    {
      (GetProduct() as IDrawableIsometric)?.DrawIsometric(drawer);
    }

    /// <summary>
    /// Typed as IProduct, so the isometric cast above is checked at run time. The shelf must
    /// already be placed in a section that has a carriage.
    /// </summary>
    private IProduct GetProduct()
    {
      return new LongSpanGolfSupport
      {
        Width = Shelf.Width,
        Depth = Shelf.Depth,
        DoubleFace = Shelf.GetSection().Carriage.IsDoubleFace
      };
    }
  }
}
