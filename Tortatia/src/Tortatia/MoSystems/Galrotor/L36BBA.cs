/*
 * Defines the browsing box by pairing an LBBA part with an LxxBBA product, sized from Shelf, on
 * the L36BSA base shelf.
 */
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class L36BBA : GalrotorShelf
  {
    public const string ID = "L36BBA";

    public L36BBA()
    {
      ImageLink = "Tortatia/Resources/Shelves/L36BBA.png";
      // Only ID, name and thickness are configured, and everything else comes from GalrotorShelf.
      ConfigShelf(ID, "BROWSING BOX", 0.75f, false);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      return ProductsNET.Product.Create<LxxBBA>(Shelf.Width, Shelf.Depth, 0);
    }

    public override string GetBaseShelf()
    {
      return "L36BSA";
    }

    protected override void Build()
    {
      Part = new LBBA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
