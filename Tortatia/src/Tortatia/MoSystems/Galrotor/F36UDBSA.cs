/*
 * Defines the base version of the 35° sloped universal display shelf. Its part is an FUDBSA and
 * its product is an FxxUDBSA carrying the divider count. The slope geometry uses a vertical offset
 * of 3 in three places: the thickness, the divider Z, and the comment point. CenterHeight raises
 * the reported center to the top of a divider when dividers are present. Dividers are priced as
 * one fixed line, whatever the count.
 */
using System.Collections.Generic;
using System.Drawing;
using DrawingNET;

namespace Tortatia.MoSystems.Galrotor
{
  public class F36UDBSA : GalrotorBaseShelf
  {
    public const string Id = "F36UDBSA";

    public F36UDBSA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AEUDSB.360A",
        OldCode = Id,
        BaseDescriptionEnglish = "KIT BASE 35\u00B0 SLOPED DIVIDER UNIVERSAL DISPLAY SHELF",
        DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON DE BASE PERFORE PRESENTOIR INCLINE 35°",
        DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
      };

      // GetThickness is virtual and is called while the object is being constructed. The override
      // below uses only constants, so it gives the same value here as it does later.
      ConfigShelf(Id, "UNIVERSAL DISPLAY DIVIDER BASE SHELF", GetThickness(), false);
      ConfigReferenceShelf(false);
      // Sets the divider Z to the negative thickness plus 3, matching the offset of 3 used in
      // GetThickness and GetCommentPoint.
      ConfigDivider(true, 6.6110f, -GetThickness() + 3, 35, new Divider());
    }


    public override void CalculateDividers(Tortatia.MoMoney.BOM quote, Tortatia.Products.Shared.Shelf shelf, float depth, float height, string install, string color)
    {
      // Adds one line whose code BOM.Format builds from 5 and 7. The depth, height and shelf
      // arguments do not change it.
      quote.AddProduct(1, Tortatia.MoMoney.BOM.Format("F{0:0}{1:#}", 5, 7), install, color, Tortatia.MoMoney.Material.MaterialEnum.Normal);
    }

    public override IEnumerable<float> GetAvailableDepths()
    {
      // Allows depths only within 10 to 32. The base helper decides which values in that range are
      // offered.
      return GetAvailableDepths(10.0f, 32.0f);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      var product = new AlsaRo.Galrotor.FxxUDBSA();
      product.SetSize(Shelf.Width, Shelf.Depth, 0);
      product.SetDividerCount(GetDividerCount());
      return product;
    }

    public override PointF GetCommentPoint()
    {
      // Keeps the base X and takes Y from the 35° slope at a run of 5.548, starting from an offset
      // of 3.
      return new PointF(
        base.GetCommentPoint().X,
        ShelfUtility.GetPoint(0.0f, 3.000f, 35.0f, new PointF(5.5480f, 0)).Y);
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
      return ShelfUtility.GetThickness(0, 3, 35, 8.048f);
    }

    public override float GetKickStripSize()
    {
      return 4.0f;
    }

    protected override void Build()
    {
      // Build replaces Part with a new FUDBSA each time it runs, sized from Shelf.
      Part = new FUDBSA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }

    protected override float CenterHeight()
    {
      if (!HasDividers)
        return BackHeight();

      // Rotates the divider's far corner, at depth 5 and the divider height, by the divider angle
      // about its Z offset.
      var matrix = Utils.Core.Matrix3x3.NewXYA(0.0f, DividerHelper.DividerZ, DividerHelper.DividerAngle);
      var point = matrix.Transform(new PointF(GetDividerDepth(), GetDividerHeight()));
      // The result is never lower than the back height, even when the rotated divider tip falls
      // below it.
      return global::System.Math.Max(BackHeight(), point.Y);
    }

    protected override float GetDividerDepth()
    {
      return 5.0f;
    }
  }
}
