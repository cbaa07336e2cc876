/*
 * Defines the 5° sloped plain shelf with a 4.5 back. Build makes an FSSNSA part, and CreateProduct
 * makes an FSxxSNSA from Shelf's width and depth. The divider option and the reference shelf
 * option are both turned off. GetExtraPanelWidth adds 1 to the panel width.
 */
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class FS36SNSA : GalrotorShelf
  {
    public const string ID = "FS36SNSA";

    public FS36SNSA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AEFSNSS5.360A",
        OldCode = ID,
        BaseDescriptionEnglish = "KIT 5° SLOPED PLAIN SHELF",
        DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON UNI INCLINE 5°",
        DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
      };

      ImageLink = "Tortatia/Resources/Shelves/FS36SNSA.png";
      ConfigShelf(ID, "BACKSTOP SLOPED SHELF", 0.75f, true);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      // The product gets the same width and depth as the part and a height of zero.
      return ProductsNET.Product.Create<FSxxSNSA>(Shelf.Width, Shelf.Depth, 0);
    }

    public override string GetBaseShelf()
    {
      return "F36SNSBSA";
    }

    public override float GetExtraPanelWidth()
    {
      // The only shelf here that adds extra panel width, apart from L36BRMBSA, which also returns
      // 1.
      return 1.0f;
    }

    public override bool HasDividerOption()
    {
      return false;
    }

    public override bool HasReferenceShelfOption()
    {
      return false;
    }

    protected override float BackHeight()
    {
      return 4.5f;
    }

    protected override void Build()
    {
      Part = new FSSNSA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
