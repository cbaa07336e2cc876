/*
 * Defines the base pivoted periodical display shelf, which LS36PHA names as its base through the
 * string "L36PHBA". Construction sets catalogue codes, two-line bilingual descriptions (the \n
 * escape splits each one into lines) and shelf settings. CreateProduct builds an LSxxPHA product,
 * the same product type LS36PHA creates, while Build uses LPHBA for the Part. Both are sized from
 * the current Shelf width and depth.
 */
using System.Collections.Generic;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36PHBA : GalrotorBaseShelf
    {
        public const string ID = "L36PHBA";

        public L36PHBA()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPHB.360-140L14A",
                OldCode = L36PHBA.ID,
                BaseDescriptionEnglish = "KIT BASE PIVOTED PERIODICAL SHELF\nDISPLAY 14\"H LIP 1 1/2\"",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIOQUE PIVOTANT DE BASE\nPRES. 14\" REBORD 1 1/2\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            // No ConfigReferenceShelf call follows, unlike L36PF and L36PFBA, so the reference
            // shelf setting keeps whatever default the base class gives it.
            this.ConfigShelf(L36PHBA.ID, "PIVOTED PERIODICAL DISPLAY BASE SHELF", 3.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LSxxPHA>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Five depths are offered, 11 through 15 inclusive.
            yield return 11f;
            yield return 12f;
            yield return 13f;
            yield return 14f;
            yield return 15f;
            yield break;
        }

        public override float GetExtraPanelWidth()
        {
            // An extra panel width of 1 is reported; every pivoted periodical shelf in this folder
            // returns the same value.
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
            this.Part = new LPHBA();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
