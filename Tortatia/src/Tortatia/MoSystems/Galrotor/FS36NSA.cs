/*
 * Defines the plain shelf with a 4.5 back and an integral backstop. Build makes an FSNSA part
 * sized from Shelf, and CreateProduct makes an FSxxNSA of the same width and depth. The divider
 * option and the reference shelf option are both turned off.
 */
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class FS36NSA : GalrotorShelf
  {
    public const string ID = "FS36NSA";

    public FS36NSA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AEFSNS.360A",
        OldCode = ID,
        BaseDescriptionEnglish = "KIT PLAIN SHELF WITH 5\"H INTEGRAL BACKSTOP",
        DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON UNI AVEC DOS INTEGRE 5\"H",
        DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
      };

      ImageLink = "Tortatia/Resources/Shelves/FS36NSA.png";
      // The thickness is 0.75. Calculate is not overridden, so pricing comes from GalrotorShelf.
      ConfigShelf(ID, "INTEGRAL BACKSTOP SHELF", 0.75f, true);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      return ProductsNET.Product.Create<FSxxNSA>(Shelf.Width, Shelf.Depth, 0);
    }

    public override string GetBaseShelf()
    {
      // Points at the base shelf class through its ID string.
      return "F36NSBSA";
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
      Part = new FSNSA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
