/*
 * Defines the flat divider shelf with a back. Build makes an FSA part sized from Shelf, and
 * Calculate prices it as one line with the install code and color that BuildAll put on Part.
 * CreateProduct passes both the divider count and the divider height to the FSxxA product. Depths
 * run from 7 to 32.
 */
using System.Collections.Generic;
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class FS36A : GalrotorShelf
  {
    public const string ID = "FS36A";

    public FS36A()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AEFS.360A",
        OldCode = ID,
        BaseDescriptionEnglish = "KIT DIVIDER SHELF WITH 5\"H BACK",
        DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON PERFORE AVEC DOS INTEGRE 5\"H",
        DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
      };

      ImageLink = "Tortatia/Resources/Shelves/FS36A.png";
      ConfigShelf(ID, "DIVIDER SHELF", 0.75f, true);
    }

    public override void Calculate(Tortatia.MoMoney.BOM BOM, Tortatia.Products.Shared.Section Section)
    {
      // BuildAll must run first, because it sets Part and its install and color.
      BuildAll(Section);

      BOM.AddProduct(1, ProductCode(), Part.PartInstall, Part.PartColor, Tortatia.MoMoney.Material.MaterialEnum.Normal);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      var product = new FSxxA();
      product.SetSize(Shelf.Width, Shelf.Depth, 0);
      // The divider height is passed along as well as the count, so the product matches the chosen
      // divider.
      product.SetDividerCount(GetDividerCount());
      product.SetDividerHeight(GetDividerHeight());
      return product;
    }

    public override IEnumerable<float> GetAvailableDepths()
    {
      // Yields every whole number from 7 through 32, both included, which gives 26 depths.
      for (float value = 7; value <= 32; value++)
        yield return value;
    }

    public override string GetBaseShelf()
    {
      return "F36BSA";
    }

    public override bool HasDividerOption()
    {
      return true;
    }

    protected override float BackHeight()
    {
      return 4.5f;
    }

    protected override void Build()
    {
      Part = new FSA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
