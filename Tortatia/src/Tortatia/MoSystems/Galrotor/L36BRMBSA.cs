/*
 * Defines the base hinged periodical display shelf, which is 3.75 thick. Build makes an LBRMBSA
 * part, and CreateProduct makes an LxxBRMBSA. Only depths 12, 13 and 15 are offered. The back
 * height is 12.625, and the book support option is turned off.
 */
using System.Collections.Generic;
using AlsaRo.Galrotor;

namespace Tortatia.MoSystems.Galrotor
{
  public class L36BRMBSA : GalrotorBaseShelf
  {
    public const string ID = "L36BRMBSA";

    public L36BRMBSA()
    {
      DetailedDescription = new GalrotorDescription
      {
        NewDescription = true,
        NewCode = "AEBRMB.360-120L14A",
        OldCode = ID,
        BaseDescriptionEnglish = "KIT BASE HINGED PERIODICAL SHELF\nDISPLAY 12\"H LIP 1 1/2\"",
        DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
        BaseDescriptionFrench = "ENS. RAYON PERIODIQUE BASCULANTT DE BASE\nPRES. 12\" REBORD 1 1/2\"",
        DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
      };

      // The thickness of 3.75 is the same as L36BSA, the other L base shelf.
      ConfigShelf(ID, "HINGED PERIODICAL DISPLAY BASE SHELF", 3.75f, false);
    }

    public override ProductsNET.IProduct2 CreateProduct()
    {
      return ProductsNET.Product.Create<LxxBRMBSA>(Shelf.Width, Shelf.Depth, 0);
    }

    public override IEnumerable<float> GetAvailableDepths()
    {
      // Yields exactly three depths. Depth 14 is not among them.
      yield return 12.0f;
      yield return 13.0f;
      yield return 15.0f;
    }

    public override float GetExtraPanelWidth()
    {
      // Returns 1, which widens the panel by 1.
      return 1.0f;
    }

    public override bool HasBookSupportOption()
    {
      return false;
    }

    protected override float BackHeight()
    {
        // A back height of 12.625 is used for this shelf's back.
        return 12.625f;
    }

    protected override void Build()
    {
      Part = new LBRMBSA();
      Part.SetSize(Shelf.Width, Shelf.Depth, 0);
    }
  }
}
