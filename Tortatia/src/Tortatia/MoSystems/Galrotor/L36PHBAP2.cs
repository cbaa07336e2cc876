/*
 * Defines the base pivoted periodical display shelf with two plexiglass covers, the base that
 * LS36PHAP2 names through the string "L36PHBAP2". Its settings match the other base pivoted
 * shelves. CreateProduct builds an LSxxPHAP2 product, the same product type LS36PHAP2 creates,
 * while Build creates an LPHBAP2 part. Both are sized from the Shelf width and depth with a zero
 * third dimension.
 */
using System.Collections.Generic;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36PHBAP2 : GalrotorBaseShelf
    {
        public const string ID = "L36PHBAP2";

        public L36PHBAP2()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPHB.360-140P2A",
                OldCode = L36PHBAP2.ID,
                BaseDescriptionEnglish = "KIT BASE PIVOTED PERIODICAL SHELF DISPLAY 14\"H\nWITH 2 PLEXI COVER, LIP 1 1/2\"",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIOQUE PIVOTANT DE BASE PRES. 14\"\nAVEC 2 PLEXI, REBORD 1 1/2\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            // The value 3.75 is passed here, as in the other base pivoted shelves, against 0.75
            // for the non-base LS36PHA and LS36PHAP2.
            this.ConfigShelf(L36PHBAP2.ID, "PIVOTED PERIODICAL DISPLAY BASE SHELF WITH 2 PLEXIGLASS COVERS", 3.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            // The product type LSxxPHAP2 and the LPHBAP2 part built in Build are separate classes,
            // so a sizing change to one must be repeated on the other.
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LSxxPHAP2>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            yield return 11f;
            yield return 12f;
            yield return 13f;
            yield return 14f;
            yield return 15f;
            yield break;
        }

        public override float GetExtraPanelWidth()
        {
            return 1f;
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }

        protected override float BackHeight()
        {
            return 11.675f;
        }

        protected override void Build()
        {
            this.Part = new LPHBAP2();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
