/*
 * Defines the 35° sloped universal display shelf. It matches F36UDBSA, which it names as its base
 * shelf, except that its slope geometry starts at an offset of 0 instead of 3. Build makes an
 * FSUDA part, and CreateProduct makes an FSxxUDA carrying the divider count. CenterHeight reports
 * the higher of the back height and the rotated divider tip.
 */
using System.Collections.Generic;
using System.Drawing;
using DrawingNET;

namespace Tortatia.MoSystems.Galrotor
{
  public class FS36UDA : GalrotorShelf
  {
    public const string Id = "FS36UDA";

    public FS36UDA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AEUDS.360A",
        OldCode = Id,
        BaseDescriptionEnglish = "KIT 35° SLOPED DIVIDER UNIVERSAL DISPLAY SHELF",
        DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON PERFORE PRESENTOIR INCLINE 35°",
        DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
      };

      ImageLink = "Tortatia/Resources/Shelves/FS36UDA.png";
      // GetThickness is called during construction. It uses only constants, so the value is the
      // same as it is later.
      ConfigShelf(Id, "UNIVERSAL DISPLAY DIVIDER SHELF", GetThickness(), true);
      ConfigReferenceShelf(false);
      // The divider Z is the negative of the thickness. In the base shelf version, 3 is added to
      // this value.
      ConfigDivider(true, 6.6110f, -GetThickness(), 35, new Divider());
    }

    public override void CalculateDividers(Tortatia.MoMoney.BOM quote, Tortatia.Products.Shared.Shelf shelf, float depth, float height, string install, string color)
    {
      // Adds a single F57 line with the given install code and color. The number of lines does not
      // depend on the divider count.
      quote.AddProduct(1, "F57", install, color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
    }

    public override IEnumerable<float> GetAvailableDepths()
    {
      return GetAvailableDepths(10.0f, 32.0f);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      var product = new AlsaRo.Galrotor.FSxxUDA();
      product.SetSize(Shelf.Width, Shelf.Depth, 0);
      product.SetDividerCount(GetDividerCount());
      return product;
    }

    public override string GetBaseShelf()
    {
      return "F36UDBSA";
    }

    public override PointF GetCommentPoint()
    {
      return new PointF(
        base.GetCommentPoint().X,
        ShelfUtility.GetPoint(0.0f, 0.0f, 35.0f, new PointF(5.5480f, 0)).Y);
    }

    public override Dictionary<string, string> GetDividerOptions()
    {
      return new Dictionary<string, string>
      {
        ["7"] = "UNIV/DISP SHELF DIVIDER"
      };
    }

    public override float GetThickness()
    {
      // Uses the same arguments as F36UDBSA, except that the offset is 0 instead of 3.
      return ShelfUtility.GetThickness(0, 0, 35, 8.048f);
    }

    protected override void Build()
    {
      Part = new FSUDA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }

    protected override float CenterHeight()
    {
      if (!HasDividers)
        return BackHeight();

      // Places the divider tip, at depth 5 and the divider height, on the slope with the
      // configured Z and angle.
      var matrix = Utils.Core.Matrix3x3.NewXYA(0.0f, DividerHelper.DividerZ, DividerHelper.DividerAngle);
      var point = matrix.Transform(new PointF(GetDividerDepth(), GetDividerHeight()));
      // If the divider tip ends up lower than the back, the back height is returned instead.
      return global::System.Math.Max(BackHeight(), point.Y);
    }

    protected override float GetDividerDepth()
    {
      return 5.0f;
    }
  }
}
