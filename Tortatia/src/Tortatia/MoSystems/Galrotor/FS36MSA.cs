/*
 * Defines the media shelf, which switches between a single tier and a double tier based on depth.
 * Build creates the FSMSA part and then calls ConfigSingleTier or ConfigDoubleTier, which rewrite
 * the name and divider setup. GetCommentPoint, GetZone and CalculateDividers each ask
 * FSMSA.IsDoubleTier again, on Part.Depth or on the depth passed in. The only depth offered is 15.
 */
using System.Collections.Generic;
using System.Drawing;
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class FS36MSA : GalrotorShelf
  {
    public const string Id = "FS36MSA";

    public FS36MSA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AEMS.360A",
        OldCode = Id,
        BaseDescriptionEnglish = "KIT SINGLE/DOUBLE TIER MEDIA SHELF",
        DimDescriptionEnglish = "{0}W X {1}D",
        BaseDescriptionFrench = "ENS. RAYON PRESENTOIR A GRADIN SIMPLE/DOUBLE",
        DimDescriptionFrench = "{0}L X {1}P"
      };

      ImageLink = "Tortatia/Resources/Shelves/FS36MSA.png";
      // The thickness is zero. The divider set here is the single-tier default, and Build replaces
      // it to match the depth.
      ConfigShelf(Id, "SINGLE/DOUBLE TIER MEDIA SHELF", 0.0f, true);
      ConfigReferenceShelf(false);
      ConfigDivider(true, 2.2000f, 0.0f, 11.0f, new MediaDivider());
    }

    public override void CalculateDividers(Tortatia.MoMoney.BOM quote, Tortatia.Products.Shared.Shelf shelf, float depth, float height, string install, string color)
    {
      // Prices one FMS67 per tier: two when the depth passed in is double tier, and one otherwise.
      var count = FSMSA.IsDoubleTier(depth) ? 2 : 1;
      quote.AddProduct(count, "FMS67", install, color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      var product = new FSxxMSA();
      product.SetSize(Shelf.Width, Shelf.Depth, 0);
      product.SetDividerCount(GetDividerCount());
      return product;
    }

    public override IEnumerable<float> GetAvailableDepths()
    {
      // The only depth offered is 15.
      return new[] { 15.0f };
    }

    public override string GetBaseShelf()
    {
      return "F36MSBA";
    }

    public override PointF GetCommentPoint()
    {
      var x = base.GetCommentPoint().X;
      // Reads Part.Depth, so Build must already have created the part.
      var y = FSMSA.IsDoubleTier(Part.Depth) ? 2.0f : 1.0f;
      return new PointF(x, y);
    }

    public override Dictionary<string, string> GetDividerOptions()
    {
      return new Dictionary<string, string>
      {
        ["7"] = "MEDIA SHELF DIVIDER"
      };
    }

    public override RectangleF GetZone(bool isSide)
    {
      // The inner else belongs to if(!isSide), so each tier returns a front height and a side
      // height. A double tier gives 16.5 for the front and 17 for the side, and a single tier
      // gives 8 for the front and 6 for the side.
      if (FSMSA.IsDoubleTier(Part.Depth))
        if(!isSide)
          return new RectangleF(0.0f, 0.0f, 1.0f, 16.5f);
      else
          return new RectangleF(0.0f, 0.0f, 1.0f, 17.0f);
      else
        if(!isSide)
          return new RectangleF(0.0f, 0.0f, 1.0f, 8.0f);
      else
          return new RectangleF(0.0f, 0.0f, 1.0f, 6.0f);
    }

    protected override void Build()
    {
      Part = new FSMSA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0.0f);

      // The tier is chosen from Shelf.Depth. The other methods check Part.Depth, which gets the
      // same value from the SetSize call just above.
      if (FSMSA.IsDoubleTier(Shelf.Depth))
        ConfigDoubleTier();
      else
        ConfigSingleTier();
    }

    private void ConfigDoubleTier()
    {
      ConfigShelf(Id, "DOUBLE TIER MEDIA SHELF");
      // Puts the first divider up at 9.25 and the second at 2.2 with a Z of 8.5, both sloped at
      // 11.
      ConfigDivider(true, 9.2500f, 1.0f, 11.0f, new MediaDivider());
      ConfigDivider2(true, 2.2000f, 8.5f, 11.0f, new MediaDivider());
    }

    private void ConfigSingleTier()
    {
      ConfigShelf(Id, "SINGLE TIER MEDIA SHELF");
      ConfigDivider(true, 2.2000f, 0.0f, 11.0f, new MediaDivider());
      // Turns off the second divider with null, so a shelf that was double tier before does not
      // keep its upper divider after it is resized to a single tier.
      ConfigDivider2(false, 0.0f, 0.0f, 0.0f, null);
    }
  }
}
