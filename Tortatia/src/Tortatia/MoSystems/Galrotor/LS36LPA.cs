
/*
 * Defines the adjustable low profile shelf, whose thickness depends on the current part's depth.
 * Build creates and sizes the LSLPA part first and only then recomputes the thickness into
 * PrivateThickness, because GetThickness reads Part.Depth; swapping those steps would compute from
 * the previous part. SideHeight gives 7.8125 for a base shelf and 4.8125 otherwise, 3 apart.
 */
namespace Tortatia.MoSystems.Galrotor
{
    public class LS36LPA : GalrotorShelf
    {
        public const string ID = "LS36LPA";

        public LS36LPA()
        {
            this.DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AELP.360A",
                OldCode = LS36LPA.ID,
                BaseDescriptionEnglish = "KIT LOW PROFILE SHELF WITH 4\"H BRACKET",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON A PROFIL BAS COTE 4\"H",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };
            this.ImageLink = "Tortatia/Resources/Shelves/LS36LPA.png";
            this.ConfigShelf(LS36LPA.ID, "ADJUSTABLE LOW PROFILE SHELF", this.GetThickness(), false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<AlsaRo.Galrotor.LSxxLPA>(this.Shelf.Width, this.Shelf.Depth, 0f);
        }

        public override string GetBaseShelf()
        {
            return "L36BSA";
        }

        public override float GetThickness()
        {
            // The thickness is computed from the part's depth with the extra arguments 0, 2 and
            // 0.75, so it changes whenever Build resizes the part.
            return ShelfUtility.GetThicknessExtra(this.Part.Depth, 0f, 2f, 0.75f);
        }

        public override bool HasWireBookSupportOption()
        {
            return true;
        }

        protected override void Build()
        {
            this.Part = new LSLPA();
            this.Part.SetSize(this.Shelf.Width, this.Shelf.Depth, 0f);
            this.PrivateThickness = this.GetThickness();
        }

        protected override float SideHeight()
        {
            // A base shelf gets a side 3 higher than a regular one.
            if (this.IsBaseShelf())
            {
                return 7.8125f;
            }
            return 4.8125f;
        }
    }
}
