/*
 * Presents one shelf choice by handing pricing, side and front drawing, 3D rendering and isometric
 * drawing to a LongSpanGolfBaseShelf. GetProduct builds that part anew on every call from the
 * shelf's width and depth and its carriage's double-face flag, so no part state is kept between
 * calls. The drawing overrides wrap the part's output in Save, Translate and Restore so it lands
 * at the caller's position.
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
  public class GolfBaseShelf : AbstractShelf
  {
    public const string Name = "GolfBaseShelf";

    /// <summary>
    /// Builds a fresh part just to read the count, so the value follows the shelf's current width,
    /// depth and face setting.
    /// </summary>
    public int GolfBagCount
    {
      get
      {
        return GetProduct().GolfBagCount;
      }
    }

    public GolfBaseShelf()
    {
      PrivateName = "Golf Bag Base Shelf";
      PrivateDescription = "Golf Bag Base Shelf";
      PrivateThickness = 5.2f;
      ImageLink = @"Tortatia/Resources/Shelves/GolfBagBase.png";
    }

    public override void Calculate(BOM quote, Section section)
    {
      GetProduct().Calculate(quote);
    }

    public override IProduct2 CreateProduct()
    {
      return new CustomProduct(DrawIsometric);
    }

    public override string Description()
    {
      return "GOLF BAG SHELF";
    }

    public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
    {
      // Save and Restore keep the translation from shifting whatever the caller draws next.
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

    /// <summary>
    /// The as-cast with ?. draws nothing when the part does not implement IDrawableIsometric.
    /// </summary>
    private void DrawIsometric(Drawing drawer)
    {
      (GetProduct() as IDrawableIsometric)?.DrawIsometric(drawer);
    }

    /// <summary>
    /// Dereferences Shelf.GetSection().Carriage, so the shelf must already sit in a section that
    /// belongs to a carriage.
    /// </summary>
    private LongSpanGolfBaseShelf GetProduct()
    {
      return new LongSpanGolfBaseShelf
      {
        Width = Shelf.Width,
        Depth = Shelf.Depth,
        DoubleFace = Shelf.GetSection().Carriage.IsDoubleFace
      };
    }
  }
}
