/*
 * Defines the fixed display shelf with a 3-inch lip, which has zero thickness. The only depth
 * offered is 10. Build makes an LLPF part, and CreateProduct makes an LxxLPF. The comment point Y
 * is fixed at 6.5, and the back height is 8.
 */
using System.Collections.Generic;
using System.Drawing;
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class L36LPF : GalrotorShelf
  {
    public const string ID = "L36LPF";

    public L36LPF()
    {
      ImageLink = "Tortatia/Resources/Shelves/L36LPF.png";
      // The thickness is zero, and the reference shelf option is turned off on the next line.
      ConfigShelf(ID, "FIXED DISPLAY SHELF WITH 3\" LIP", 0.0f, false);
      ConfigReferenceShelf(false);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      return ProductsNET.Product.Create<LxxLPF>(Shelf.Width, Shelf.Depth, 0);
    }

    public override IEnumerable<float> GetAvailableDepths()
    {
      // The only depth offered is 10.
      yield return 10.0f;
    }

    public override string GetBaseShelf()
    {
      return "L36BSA";
    }

    public override PointF GetCommentPoint()
    {
      // The X comes from the base, and Y is fixed at 6.5, whatever the depth.
      return new PointF(base.GetCommentPoint().X, 6.50f);
    }

    public override bool HasBookSupportOption()
    {
      return false;
    }

    protected override float BackHeight()
    {
      return 8.0f;
    }

    protected override void Build()
    {
      Part = new LLPF();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
