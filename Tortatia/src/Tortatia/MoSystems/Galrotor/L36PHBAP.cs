/*
 * Defines the base pivoted periodical display shelf with a plexiglass cover. It follows L36PHBA
 * closely, sharing the same depths, extra panel width, back height of 11.675 and ConfigShelf value
 * of 3.75. It differs in its codes and descriptions, the LxxPHBAP product type and the LPHBAP part
 * it builds. CreateProduct and Build both size from the current Shelf width and depth with a zero
 * third dimension.
 */
using System.Collections.Generic;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36PHBAP : GalrotorBaseShelf
    {
        public const string ID = "L36PHBAP";

        public L36PHBAP()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPHB.360-140PA",
                OldCode = L36PHBAP.ID,
                BaseDescriptionEnglish = "KIT BASE PIVOTED PERIODICAL SHELF\nDISPLAY 14\"H WITH PLEXI COVER, LIP 1 1/2\"",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIOQUE PIVOTANT DE BASE\nPRES. 14\" AVEC PLEXI, REBORD 1 1/2\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ConfigShelf(L36PHBAP.ID, "PIVOTED PERIODICAL DISPLAY BASE SHELF WITH PLEXIGLASS COVER", 3.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LxxPHBAP>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // These are the same five depths, 11 through 15, as the other pivoted periodical
            // shelves.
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
            // The back height of 11.675 is shared by all the pivoted periodical shelves here; the
            // fixed periodical shelves use 8 and 8.375.
            return 11.675f;
        }

        protected override void Build()
        {
            this.Part = new LPHBAP();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
