/*
 * Defines the hanging bag rod. Build makes an LRODA part, and CreateProduct makes an LxxRODA from
 * Shelf's size. L36BSA is named as its base shelf. GetZone reports a fixed height.
 */
using System.Drawing;
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class L12RODA : GalrotorShelf
  {
    public const string ID = "L12RODA";

    public L12RODA()
    {
      ImageLink = "Tortatia/Resources/Shelves/L12RODA.png";
      // The thickness is 0.75, and the final false matches the other shelves that turn off an
      // option in ConfigShelf.
      ConfigShelf(ID, "HANGING BAG ROD", 0.75f, false);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      return ProductsNET.Product.Create<LxxRODA>(Shelf.Width, Shelf.Depth, 0);
    }

    public override string GetBaseShelf()
    {
      return "L36BSA";
    }

    public override RectangleF GetZone(bool IsSide)
    {
      // Returns a zone 6 high for both the front view and the side view.
      return new RectangleF(0.0f,0.0f,1.0f,6.0f);
    }

    protected override void Build()
    {
      Part = new LRODA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
