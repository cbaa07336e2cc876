/*
 * Defines the cassette display shelf, which has zero thickness. Build makes an LMFBS part, and
 * CreateProduct makes an LxxMFBS. The front zone is custom, while the side zone comes from the
 * base class. The book support option and the reference shelf option are both turned off.
 */
using System;
using System.Drawing;
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class L36MFBS : GalrotorShelf
  {
    public const string ID = "L36MFBS";

    public L36MFBS()
    {
      ImageLink = "Tortatia/Resources/Shelves/L36MFBS.png";
      ConfigShelf(ID, "CASSETTE DISPLAY SHELF", 0.0f, false);
      ConfigReferenceShelf(false);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      return ProductsNET.Product.Create<LxxMFBS>(Shelf.Width, Shelf.Depth, 0);
    }

    public override string GetBaseShelf()
    {
      return "L36BSA";
    }

    public override RectangleF GetZone(Boolean IsSide)
    {
      // The side view uses the base zone. The front view starts 1.5 below the origin and is
      // 10.3125 high, so it reaches 8.8125 above.
      if(IsSide == true)
        return base.GetZone(true);
      else
        return new RectangleF(0.0f,-1.500f,1.00f,10.3125f);
    }

    public override bool HasBookSupportOption()
    {
      return false;
    }

    protected override float BackHeight()
    {
        // The back height of 8 is the same as L36LPF.
        return 8.0f;
    }

    protected override void Build()
    {
      Part = new LMFBS();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
