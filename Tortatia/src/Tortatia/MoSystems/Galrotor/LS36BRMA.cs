
/*
 * Defines a hinged periodical display shelf. The constructor fills in English and French catalogue
 * text, where {0} and {1} take width and depth, sets the image, and registers the shelf with a
 * 0.75 thickness. Build creates the drawn LSBRMA part, and CreateProduct creates the LSxxBRMA
 * bill-of-materials product. Both are sized from the current Shelf width and depth with height 0,
 * so they stay the same size.
 */
namespace Tortatia.MoSystems.Galrotor
{
    /// <summary>
    /// Hinged periodical shelf.
    /// </summary>
    public class LS36BRMA : GalrotorShelf
    {
        public const string ID = "LS36BRMA";

        public LS36BRMA()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEBRM.360-120L14A",
                OldCode = LS36BRMA.ID,
                BaseDescriptionEnglish = "KIT HINGED PERIODICAL SHELF DISPLAY 12\"H LIP 1 1/2\"",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERIODIQUE BASCULANT PRES. 12\" REBORD 1 1/2\"",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ImageLink = "Tortatia/Resources/Shelves/LS36BRMA.png";
            // Passes the ID as a text literal; it must stay equal to LS36BRMA.ID.
            this.ConfigShelf("LS36BRMA", "HINGED PERIODICAL DISPLAY SHELF", 0.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LSxxBRMA>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override string GetBaseShelf()
        {
            // Base shelf L36BRMBSA.
            return "L36BRMBSA";
        }

        /// <summary>
        /// Adds 1 to the panel width, the same value the pivoted models return.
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
            // The back is 12.625 high, taller than the 11.675 of the pivoted models.
            return 12.625f;
        }

        /// <summary>
        /// Each call assigns a new LSBRMA to Part, so any earlier part is dropped and rebuilt at
        /// the current size.
        /// </summary>
        protected override void Build()
        {
            this.Part = new LSBRMA();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
