/*
 * Defines the base version of the fixed periodical display shelf, the counterpart that L36PF names
 * in GetBaseShelf. It has the same shape as L36PF: the constructor sets codes, text and shelf
 * settings, and CreateProduct and Build size an LxxPFBA product and an LPFBA part from the Shelf
 * width and depth. It differs in the 3 passed to ConfigShelf, a back height of 8.375 instead of 8,
 * and its depth list.
 */
using System.Collections.Generic;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36PFBA : GalrotorBaseShelf
    {
        public const string ID = "L36PFBA";

        public L36PFBA()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPFB.360.10A",
                OldCode = L36PFBA.ID,
                BaseDescriptionEnglish = "KIT BASE FIXED PERIODICAL DISPLAY SHELF WITH 1\" LIP",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON DE BASE PERIODIQUE FIXE AVEC REBORD 1\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            // This passes 3 in the slot where L36PF passes 0.
            this.ConfigShelf(L36PFBA.ID, "FIXED PERIODICAL DISPLAY BASE SHELF", 3f, false);
            this.ConfigReferenceShelf(false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LxxPFBA>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Depths run from 7 to 11 and then jump to 13. Twelve is not offered here, although
            // L36PF lists it.
            yield return 7f;
            yield return 8f;
            yield return 9f;
            yield return 10f;
            yield return 11f;
            yield return 13f;
            yield break;
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }

        protected override float BackHeight()
        {
            return 8.375f;
        }

        protected override void Build()
        {
            this.Part = new LPFBA();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
