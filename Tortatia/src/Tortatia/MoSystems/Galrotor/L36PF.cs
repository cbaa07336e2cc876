/*
 * Defines the fixed periodical display shelf. The constructor registers its catalogue codes,
 * bilingual description templates, image and shelf settings, and the overrides answer queries made
 * through the GalrotorShelf base. CreateProduct and Build both size their objects from the current
 * Shelf width and depth with a zero third dimension, so the two must be kept in step when sizing
 * changes. GetBaseShelf ties this shelf to L36PFBA by its ID string.
 */
using System.Collections.Generic;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36PF : GalrotorShelf
    {
        public const string ID = "L36PF";

        public L36PF()
        {
            // NewCode holds the catalogue code and OldCode keeps the short ID. Each Dim template
            // takes two format arguments, written before W and D in English and before L and P in
            // French.
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEPF.360.10A",
                OldCode = L36PF.ID,
                BaseDescriptionEnglish = "KIT FIXED PERIODICAL DISPLAY SHELF WITH 1\" LIP",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIQUE FIXE AVEC REBORD 1\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ImageLink = "Tortatia/Resources/Shelves/L36PF.png";
            // The third argument is 0 here, where the sibling shelves pass 0.75, 3, 3.75 or a
            // computed thickness.
            this.ConfigShelf(L36PF.ID, "FIXED PERIODICAL DISPLAY SHELF", 0, false);
            this.ConfigReferenceShelf(false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LxxPF>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Offered depths run from 7 to 13 in steps of 1. The iterator is lazy, so each
            // enumeration replays the same seven values.
            yield return 7f;
            yield return 8f;
            yield return 9f;
            yield return 10f;
            yield return 11f;
            yield return 12f;
            yield return 13f;
            yield break;
        }

        public override string GetBaseShelf()
        {
            // This is a literal rather than L36PFBA.ID, so renaming that constant needs a matching
            // edit here.
            return "L36PFBA";
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }

        protected override float BackHeight()
        {
            return 8f;
        }

        protected override void Build()
        {
            this.Part = new LPF();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
