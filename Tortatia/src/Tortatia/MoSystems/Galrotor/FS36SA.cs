/*
 * Defines the 5° sloped divider shelf. The constructor sets the divider geometry, with its small
 * offsets and an angle of 5.1, and turns off the reference shelf. Build makes an FSSA part, and
 * CreateProduct passes the divider count and divider height on to FSxxSA. Pricing and drawing come
 * from GalrotorShelf.
 */
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class FS36SA : GalrotorShelf
  {
    public const string ID = "FS36SA";

    public FS36SA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AEFSS5.360A",
        OldCode = ID,
        BaseDescriptionEnglish = "KIT 5\u00B0 SLOPED DIVIDER SHELF",
        DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON PERFORE INCLINE 5°",
        DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
      };

      ImageLink = "Tortatia/Resources/Shelves/FS36SA.png";
      ConfigShelf(ID, "DIVIDER SLOPED SHELF", 0.75f, true);
      // The divider sits at 0.472 and 0.021 and is tilted 5.1 to follow the slope.
      ConfigDivider(true, 0.4720f, 0.0210f, 5.10f, new Divider());
      ConfigReferenceShelf(false);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      var product = new FSxxSA();
      product.SetSize(Shelf.Width, Shelf.Depth, 0);
      product.SetDividerCount(GetDividerCount());
      // The divider height is copied along with the count, so the product uses the chosen divider
      // size.
      product.SetDividerHeight(GetDividerHeight());
      return product;
    }

    public override string GetBaseShelf()
    {
      return "F36SBSA";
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
      Part = new FSSA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
