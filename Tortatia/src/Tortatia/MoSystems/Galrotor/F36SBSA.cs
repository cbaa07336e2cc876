/*
 * Models the base divider shelf sloped at 5°. The constructor sets the description, a 3.75
 * thickness and the divider geometry. CreateProduct passes the size, divider count and divider
 * height to an FxxSBSA product, and Build draws an FSBSA part. It offers dividers, has no
 * reference shelf option, and sets the kick strip to 4.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using AlsaRo.Galrotor;
using ProductsNET;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36SBSA : GalrotorBaseShelf
    {
        #region Constructor

        public const string ID = "F36SBSA";

        public F36SBSA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEFSBS5.360A",
                OldCode = ID,
                BaseDescriptionEnglish = "KIT BASE 5° SLOPED DIVIDER SHELF",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON DE BASE PERFORE INCLINE 5°",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            ConfigShelf(ID, "DIVIDER SLOPED BASE SHELF", 3.75f, true);
            // Divider offsets of 0.472 and 0.021 with an angle of 5.1 set the tilt for the 5°
            // slope; the 5.1 is the value used rather than an exact 5.
            ConfigDivider(true, 0.472f, 0.021f, 5.1f, new Divider());
        }

        #endregion Constructor
        #region Quote Method

        public override IProduct2 CreateProduct()
        {
            var product = new FxxSBSA();
            product.SetSize(Shelf.Width, Shelf.Depth);
            product.SetDividerCount(GetDividerCount());
            // As with the unsloped base divider shelf, the product receives the divider height as
            // well as the divider count.
            product.SetDividerHeight(GetDividerHeight());
            return product;
        }

        public override bool HasDividerOption()
        {
            return true;
        }

        public override bool HasReferenceShelfOption()
        {
            return false;
        }
        public override float GetKickStripSize()
        {
            // A kick strip size of 4 matches the one returned by the 23° base shelf.
            return 4f;
        }

        #endregion Quote Method

        #region Display Method

        protected override float BackHeight()
        {
            return 4.5f;
        }

        protected override void Build()
        {
            Part = new FSBSA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        #endregion Display Method
    }
}
