/*
 * Defines the pivoted periodical display shelf with two plexiglass covers, paired through
 * GetBaseShelf with L36PHBAP2. The shelf and its base both create an LSxxPHAP2 product from the
 * Shelf width and depth. This class builds an LSPHAP2 part and passes 0.75 to ConfigShelf, where
 * the base passes 3.75. Its depths, extra panel width, back height and disabled book support match
 * the base.
 */
using AlsaRo.Galrotor;
using System.Collections.Generic;
namespace Tortatia.MoSystems.Galrotor
{
    public class LS36PHAP2 : GalrotorShelf
    {
        public const string ID = "LS36PHAP2";

        public LS36PHAP2()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPH.360-140P2A",
                OldCode = LS36PHAP2.ID,
                BaseDescriptionEnglish = "KIT PIVOTED PERIODICAL SHELF DISPLAY 14\"H\nWITH 2 PLEXI COVER, LIP 1 1/2\"",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIQUE PIVOTANT PRES. 14\"\nAVEC 2 PLEXI, REBORD 1 1/2\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ImageLink = "Tortatia/Resources/Shelves/LS36PHA-P2.png";
            this.ConfigShelf(LS36PHAP2.ID, "PIVOTED PERIODICAL DISPLAY SHELF WITH 2 PLEXIGLASS COVERS", 0.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<LSxxPHAP2>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // These depths, 11 to 15, are the same as L36PHBAP2's; changing one list without the
            // other would let the shelf and its base accept different depths.
            yield return 11f;
            yield return 12f;
            yield return 13f;
            yield return 14f;
            yield return 15f;
            yield break;
        }

        public override string GetBaseShelf()
        {
            // This literal matches L36PHBAP2.ID rather than L36PHBA, the base used by LS36PHA, so
            // the two-cover shelf pairs with the two-cover base.
            return "L36PHBAP2";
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
            this.Part = new LSPHAP2();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
