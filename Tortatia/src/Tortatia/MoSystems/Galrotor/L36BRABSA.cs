/*
 * Defines the base picture book shelf, which has a back 10 high. Build makes an LBRABSA part, and
 * CreateProduct makes an LxxBRABSA. The book support option, the divider option and the reference
 * shelf option are all turned off. GetCommentPoint sets its Y from the shelf's full depth on a
 * 5.1° slope.
 */
using System.Drawing;
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class L36BRABSA : GalrotorBaseShelf
  {
    public const string ID = "L36BRABSA";

    public L36BRABSA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "L360BRABSA",
        OldCode = ID,
        BaseDescriptionEnglish = "KIT BASE PICTURE BOOK SHELF",
        DimDescriptionEnglish = "{0}W X {1:+-1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON DE BASE ALBUM / BD",
        DimDescriptionFrench = "{0}L X {1:+-1}P (DIM REELLE COTE)"
      };

      ConfigShelf(ID, "PICTURE BOOK BASE SHELF", 0.75f, false);
      ConfigReferenceShelf(false);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      return ProductsNET.Product.Create<LxxBRABSA>(Shelf.Width, Shelf.Depth, 0);
    }

    public override PointF GetCommentPoint()
    {
      // Builds a rotation of 5.1 with no offset.
      var matrix = Utils.Core.Matrix3x3.NewXYA(0.00f, 00.0f, 5.1f);
      var point = base.GetCommentPoint();
      // Rotates the front of the shelf, at depth Shelf.Depth and height 2, and then lifts the
      // result by 3. This makes the comment Y grow with depth.
      point.Y = 3.0f + matrix.Transform(new PointF(Shelf.Depth, 2.0f)).Y;
      return point;
    }

    public override bool HasBookSupportOption()
    {
      return false;
    }

    public override bool HasDividerOption()
    {
      return false;
    }

    protected override float BackHeight()
    {
      return 10.0f;
    }

    protected override void Build()
    {
      Part = new LBRABSA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
