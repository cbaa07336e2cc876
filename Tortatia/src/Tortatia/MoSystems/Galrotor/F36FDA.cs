/*
 * Models a fixed media browsing box. Calculate builds with the section and adds a single product
 * line from ProductCode. CreateProduct makes an FxxFDA product with the shelf width, the shelf
 * depth and a zero height, and Build draws an FFDA part. It reports F36BSA as its base shelf and a
 * divider option, with a fixed back height of 4.5.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using AlsaRo.Galrotor;
using ProductsNET;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36FDA : GalrotorShelf
    {
        #region Constructor

        public const string ID = "F36FDA";

        public F36FDA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "F360FDA",
                OldCode = ID,
                BaseDescriptionEnglish = "FIXED MEDIA BOX",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. TIROIR MEDIA FIXE",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            ImageLink = "Tortatia/Resources/Shelves/F3611FDA.png";
            ConfigShelf(ID, "FIXED MEDIA BROWSING BOX", 0.75f, false);
        }

        #endregion Constructor
        #region Quote Method

        public override void Calculate(BOM quote, Tortatia.Products.Shared.Section section)
        {
            BuildAll(section);
            // Only the single box line is added here; no divider quoting call follows it.
            quote.AddProduct(1, ProductCode(), Part.PartInstall, Part.PartColor, Material.MaterialEnum.Normal);
        }

        public override IProduct2 CreateProduct()
        {
            // The height is passed explicitly as 0, where the other shelves here use the
            // two-argument Product.Create.
            return Product.Create<FxxFDA>(Shelf.Width, Shelf.Depth, 0f);
        }

        public override string GetBaseShelf()
        {
            // Names the base divider shelf's Id string, F36BSA, which is also the base returned by
            // the sliding drawer class.
            return "F36BSA";
        }

        public override bool HasDividerOption()
        {
            return true;
        }

        #endregion Quote Method
        #region Display Method

        protected override float BackHeight()
        {
            return 4.5f;
        }

        protected override void Build()
        {
            Part = new FFDA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        #endregion Display Method
    }
}
