/*
 * Models the base plain shelf with a 5" integral backstop. It offers neither dividers nor a
 * reference shelf, quotes through an FxxNSBSA product and draws an FNSBSA part. It uses a 3.75
 * thickness and a 4.5 back height.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using AlsaRo.Galrotor;
using ProductsNET;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36NSBSA : GalrotorBaseShelf
    {
        #region Constructor

        public const string ID = "F36NSBSA";

        public F36NSBSA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEFSNSB.360A",
                OldCode = ID,
                BaseDescriptionEnglish = "KIT BASE PLAIN SHELF WITH 5\"H INTEGRAL BACKSTOP",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON UNI DE BASE AVEC DOS INTEGRE 5\"H",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            ConfigShelf(ID, "INTEGRAL BACKSTOP BASE SHELF", 3.75f, true);
        }

        #endregion Constructor
        #region Quote Method

        public override IProduct2 CreateProduct()
        {
            return Product.Create<FxxNSBSA>(Shelf.Width, Shelf.Depth);
        }

        /// <summary>
        /// Both the divider option and the reference shelf option are switched off, so the shelf is
        /// quoted purely from its width and depth.
        /// </summary>
        public override bool HasDividerOption()
        {
            return false;
        }

        public override bool HasReferenceShelfOption()
        {
            return false;
        }

        #endregion Quote Method
        #region Display Method

        protected override float BackHeight()
        {
            // 4.5 is the same back height used by the other 5" back shelves here.
            return 4.5f;
        }

        protected override void Build()
        {
            Part = new FNSBSA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        #endregion Display Method
    }
}
