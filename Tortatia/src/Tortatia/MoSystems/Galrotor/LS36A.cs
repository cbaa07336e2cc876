/*
 * Defines the adjustable plain shelf. The constructor sets its codes, bilingual descriptions,
 * image and a 0.75 shelf setting, CreateProduct and Build size an LSxxA product and an LSA part
 * from the Shelf width and depth, and "L36BSA" is its base shelf ID. It turns the wire book
 * support option on.
 */
namespace Tortatia.MoSystems.Galrotor
{
    public class LS36A : GalrotorShelf
    {
        public const string ID = "LS36A";

        public LS36A()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AELS.360A",
                OldCode = LS36A.ID,
                BaseDescriptionEnglish = "KIT ADJUSTABLE PLAIN SHELF",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON AJUSTABLE UNI",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ImageLink = "Tortatia/Resources/Shelves/LS36A.png";
            this.ConfigShelf(LS36A.ID, "KIT ADJUSTABLE PLAIN SHELF", 0.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            // The product is created directly and sized with the shelf width, the depth and a zero
            // third dimension, the same arguments the other shelves pass to Product.Create.
            AlsaRo.Galrotor.LSxxA lsxxA = new AlsaRo.Galrotor.LSxxA();
            lsxxA.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
            return lsxxA;
        }

        public override string GetBaseShelf()
        {
            return "L36BSA";
        }

        public override bool HasWireBookSupportOption()
        {
            // This returns true, unlike the two backstops, which return false.
            return true;
        }

        protected override void Build()
        {
            this.Part = new LSA();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
        }
    }
}
