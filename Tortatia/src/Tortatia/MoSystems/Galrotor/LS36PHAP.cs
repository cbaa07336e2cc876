/*
 * Defines the pivoted periodical display shelf with one plexiglass cover, the non-base partner of
 * L36PHBAP. The constructor sets the bilingual description, whose {0} and {1} take width and
 * depth, an image named after LS36PHA rather than this ID, and a 0.75 thickness. Build sizes the
 * LSPHAP drawing part and CreateProduct sizes the LSxxPHAP product from the same Shelf width and
 * depth, with height 0. The depth list, extra panel width and back height equal the base model's
 * values, so the pair line up.
 */
using AlsaRo.Galrotor;
using System.Collections.Generic;
namespace Tortatia.MoSystems.Galrotor
{
    /// <summary>
    /// Pivoted shelf with one plexiglass cover.
    /// </summary>
    public class LS36PHAP : GalrotorShelf
    {
        public const string ID = "LS36PHAP";

        public LS36PHAP()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPH.360-140PA",
                OldCode = LS36PHAP.ID,
                BaseDescriptionEnglish = "KIT PIVOTED PERIODICAL SHELF DISPLAY 14\"H\nWITH PLEXI COVER, LIP 1 1/2\"",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIQUE PIVOTANT PRES. 14\"\nAVEC PLEXI, REBORD 1 1/2\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ImageLink = "Tortatia/Resources/Shelves/LS36PHA-P.png";
            this.ConfigShelf(LS36PHAP.ID, "PIVOTED PERIODICAL DISPLAY SHELF WITH PLEXIGLASS COVER", 0.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<LSxxPHAP>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        /// <summary>
        /// Depths 11 to 15, the same as the base L36PHBAP.
        /// </summary>
        public override IEnumerable<float> GetAvailableDepths()
        {
            // A fixed ascending list of five depths; editing it without L36PHBAP breaks the match
            // between the pair.
            yield return 11f;
            yield return 12f;
            yield return 13f;
            yield return 14f;
            yield return 15f;
            yield break;
        }

        public override string GetBaseShelf()
        {
            // Must match L36PHBAP.ID.
            return "L36PHBAP";
        }

        /// <summary>
        /// One unit of extra panel width, matching L36PHBAP and the other pivoted models.
        /// </summary>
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
            // 11.675 is shared with the base shelf.
            return 11.675f;
        }

        protected override void Build()
        {
            // Part and product are created from the same width and depth.
            this.Part = new LSPHAP();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
