/*
 * Models the base plain shelf sloped at 5° with a backstop. It quotes through an FxxSNSBSA product
 * and draws an FSNSBSA part. It offers no dividers, reports no extra panel width, and uses a 3.75
 * thickness with a 4.5 back height.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using AlsaRo.Galrotor;
using ProductsNET;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36SNSBSA : GalrotorBaseShelf
    {
        #region Constructor

        public const string ID = "F36SNSBSA";

        public F36SNSBSA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEFSNSBS5.360A",
                OldCode = ID,
                BaseDescriptionEnglish = "KIT BASE 5° SLOPED PLAIN SHELF",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON DE BASE UNI INCLINE 5°",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            ConfigShelf(ID, "BACKSTOP SLOPED BASE SHELF", 3.75f, true);
        }

        #endregion Constructor

        #region Quote Method

        public override IProduct2 CreateProduct()
        {
            return Product.Create<FxxSNSBSA>(Shelf.Width, Shelf.Depth);
        }
        public override float GetExtraPanelWidth()
        {
            // This is the only shelf here that overrides the extra panel width, returning 0.
            return 0;
        }
        public override bool HasDividerOption()
        {
            // There is no divider option here, unlike the sloped divider base shelf.
            return false;
        }

        #endregion Quote Method

        #region Display Method

        protected override float BackHeight()
        {
            return 4.5f;
        }

        protected override void Build()
        {
            Part = new FSNSBSA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        #endregion Display Method
    }
}
