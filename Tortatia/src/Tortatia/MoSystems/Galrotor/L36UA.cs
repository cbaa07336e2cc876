/*
 * Defines the plain storage shelf. The constructor sets its codes, descriptions, image and a 0.75
 * shelf setting, and CreateProduct and Build size an LxxUA product and an LUA part from the Shelf
 * width and depth. GetZone is overridden only for the side view.
 */
using AlsaRo.Galrotor;
using System.Drawing;
namespace Tortatia.MoSystems.Galrotor
{
    public class L36UA : GalrotorShelf
    {
        public const string ID = "L36UA";

        public L36UA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "L360UA",
                OldCode = ID,
                BaseDescriptionEnglish = "KIT PLAIN STORAGE SHELF",
                DimDescriptionEnglish = "{0}W X {1:+-1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON UNI DE RANGEMENT",
                DimDescriptionFrench = "{0}L X {1:+-1}P (DIM REELLE COTE)"
            };
            ImageLink = "Tortatia/Resources/Shelves/L36UA.png";
            ConfigShelf(ID, "STORAGE SHELF", 0.75f, false);
        }

        public override ProductsNET.IProduct2 CreateProduct()
        {
            return ProductsNET.Product.Create<LxxUA>(Shelf.Width, Shelf.Depth, 0f);
        }

        public override string GetBaseShelf()
        {
            return "L36BSA";
        }

        public override System.Drawing.RectangleF GetZone(bool IsSide)
        {
            // The side zone is a fixed strip 1 wide, starting at y = -3 and reaching past 0 by the
            // thickness. With a Thickness of 0.75 the rectangle is (0, -3, 1, 3.75), ending at y =
            // 0.75. The non-side zone keeps the base result.
            if (IsSide)
            {
                return new System.Drawing.RectangleF(0, -3, 1, 3 + Thickness);
            }
            return base.GetZone(false);
        }

        protected override void Build()
        {
            Part = new LUA();
            Part.SetSize(Shelf.Width, Shelf.Depth, 0f);
        }
    }
}
