/*
 * Defines the plain L base shelf, which is 3.75 thick. Build makes an LBSA part, and CreateProduct
 * makes an LxxBSA from Shelf's size. The wire book support option is turned on. The other L
 * shelves in this group name "L36BSA" as their base shelf.
 */
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class L36BSA : GalrotorBaseShelf
  {
    public const string ID = "L36BSA";

    public L36BSA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AELSB.360A",
        OldCode = ID,
        BaseDescriptionEnglish = "KIT BASE PLAIN SHELF",
        DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON DE BASE AJUSTABLE UNI",
        DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
      };

      // The reference shelf option is not turned off here, so it keeps the GalrotorShelf default.
      ConfigShelf(ID, "BASE SHELF", 3.75f, false);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      return ProductsNET.Product.Create<LxxBSA>(Shelf.Width, Shelf.Depth, 0);
    }

    public override bool HasWireBookSupportOption()
    {
      // Turns on wire book supports, so the choices come from the base class, because this class
      // does not override them.
      return true;
    }

    protected override void Build()
    {
      Part = new LBSA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
