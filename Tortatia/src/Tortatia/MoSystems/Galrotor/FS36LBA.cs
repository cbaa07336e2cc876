/*
 * Defines the plain shelf with a low back of about 1.53. Build makes an FSLBA part, and Calculate
 * prices it as one product line. There is no divider option. It offers wire book supports, with a
 * single sliding choice.
 */
using System.Collections.Generic;
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class FS36LBA : GalrotorShelf
  {
    public const string ID = "FS36LBA";

    public FS36LBA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AELB.360A",
        OldCode = ID,
        BaseDescriptionEnglish = "KIT PLAIN SHELF 1 1/2\" LOW BACK",
        DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON UNI AVEC DOS BAS 1 1/2\"H",
        DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
      };

      ImageLink = "Tortatia/Resources/Shelves/FS36LBA.png";
      ConfigShelf(ID, "INTEGRAL BACK SHELF", 0.75f, true);
    }

    public override void Calculate(Tortatia.MoMoney.BOM BOM, Tortatia.Products.Shared.Section Section)
    {
      BuildAll(Section);

      // Unlike the other shelves, this line uses the fixed install code "RAYON" and reads the
      // color from the section's system. The section therefore needs a system, and Part's install
      // and color are not used here.
      BOM.AddProduct(1, ProductCode(), "RAYON", Section.GetSystem().GetShelvingColor(), Tortatia.MoMoney.Material.MaterialEnum.Normal);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      return ProductsNET.Product.Create<FSxxLBA>(Shelf.Width, Shelf.Depth, 0);
    }

    public override string GetBaseShelf()
    {
      return "F36LBBSA";
    }

    public override Dictionary<string, string> GetWireBookSupportChoices(Tortatia.Products.Shared.ShelfSupport.SupportType SupportType)
    {
      // Offers "S" as the only wire book support choice, whatever support type is passed in.
      return new Dictionary<string, string>
      {
        ["S"] = "S Sliding"
      };
    }

    public override bool HasDividerOption()
    {
      return false;
    }

    public override bool HasWireBookSupportOption()
    {
      return true;
    }

    protected override float BackHeight()
    {
      return 1.5310f;
    }

    protected override void Build()
    {
      Part = new FSLBA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
