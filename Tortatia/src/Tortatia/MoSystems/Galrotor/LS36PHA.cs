/*
 * Defines the pivoted periodical display shelf; its base counterpart is L36PHBA, named by string
 * in GetBaseShelf. Both create an LSxxPHA product from the Shelf width and depth. This class
 * builds an LSPHA part and passes 0.75 to ConfigShelf, where the base passes 3.75. It shares with
 * the base the depths 11 to 15, the extra panel width of 1, the back height of 11.675 and the lack
 * of book support.
 */
using AlsaRo.Galrotor;
using System.Collections.Generic;
namespace Tortatia.MoSystems.Galrotor
{
    public class LS36PHA : GalrotorShelf
    {
        public const string ID = "LS36PHA";

        public LS36PHA()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPH.360-140L14A",
                OldCode = LS36PHA.ID,
                BaseDescriptionEnglish = "KIT PIVOTED PERIODICAL SHELF\nDISPLAY 14\"H LIP 1 1/2\"",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIQUE PIVOTANT\nPRES. 14\" REBORD 1 1/2\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ImageLink = "Tortatia/Resources/Shelves/LS36PHA.png";
            this.ConfigShelf(LS36PHA.ID, "PIVOTED PERIODICAL DISPLAY SHELF", 0.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<LSxxPHA>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // These are the same five depths as L36PHBA, so the shelf and its base accept the same
            // depth choices.
            yield return 11f;
            yield return 12f;
            yield return 13f;
            yield return 14f;
            yield return 15f;
            yield break;
        }

        public override string GetBaseShelf()
        {
            // This must equal L36PHBA.ID, but it is a literal, so renaming that constant needs a
            // matching edit here.
            return "L36PHBA";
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
            this.Part = new LSPHA();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
