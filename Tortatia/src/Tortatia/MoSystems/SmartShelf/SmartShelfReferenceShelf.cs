/*
 * Adds one reference-shelf product to a BOM for shelves at least 11 deep; shallower shelves add
 * nothing. The code depends on the support type.
 */
using Tortatia.MoMoney;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.SmartShelf
{
  public class SmartShelfReferenceShelf : ReferenceShelf
  {
    public SmartShelfReferenceShelf( Section section, Shelf shelf )
      : base( section, shelf )
    { }

    public override void Calculate( BOM BOM )
    {
      if ( GetReferenceDepth() == 0 ) return;
      BOM.AddProduct( 1, GetProduct(), "SMART" );
    }

    public override string GetProduct()
    {
      var w = GetReferenceWidth();
      var d = GetReferenceDepth();
      var md = Shelf.Depth;

      // The code carries the reference width, the snapped depth and the shelf's actual depth.
      switch ( Shelf.ShelfSupportOption.Value.SupportType )
      {
        case ShelfSupport.SupportType.HOOKED : return BOM.Format( "QS.BREH.{0:8TH}.{1:8TH}.{2:8TH}A", w, d, md );
        case ShelfSupport.SupportType.SUPPORTED : return BOM.Format( "QS.BRES.{0:8TH}.{1:8TH}.{2:8TH}A", w, d, md );
        default: return "";
      }
    }

    private float GetReferenceDepth()
    {
      // Depth snaps down to 15 or 11: a 13-deep shelf gives 11, an 18-deep shelf gives 15, and a
      // 10-deep shelf gives 0.
      if ( Shelf.Depth >= 15 ) return 15;
      if ( Shelf.Depth >= 11 ) return 11;

      return 0;
    }
  }
}
