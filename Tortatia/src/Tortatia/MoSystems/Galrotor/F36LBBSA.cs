/*
 * Models the base plain shelf with a 1 1/2" low back. It offers wire book supports but no
 * dividers, quotes through an FxxLBBSA product and draws an FLBBSA part. Its back height of 1.531
 * is far lower than the 4.5 used by the other base shelves here.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using static Tortatia.Products.Shared.ShelfSupport;
using AlsaRo.Galrotor;
using ProductsNET;
using System.Collections.Generic;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36LBBSA : GalrotorBaseShelf
    {
        #region Constructor

        public const string ID = "F36LBBSA";

        public F36LBBSA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AELBB.360A",
                OldCode = ID,
                BaseDescriptionEnglish = "KIT BASE PLAIN SHELF 1 1/2\" LOW BACK",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON UNI DE BASE AVEC DOS BAS 1 1/2\"H",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            ConfigShelf(ID, "ADUSTABLE LOW BACK BASE SHELF", 3.75f, true);
        }

        #endregion Constructor
        #region Quote Method

        public override IProduct2 CreateProduct()
        {
            return Product.Create<FxxLBBSA>(Shelf.Width, Shelf.Depth);
        }

        public override Dictionary<string, string> GetWireBookSupportChoices(SupportType SupportType)
        {
            // Ignores the SupportType argument and always offers the single S Sliding choice.
            return new Dictionary<string, string>() {
                { "S", "S Sliding"},
            };
        }

        public override bool HasDividerOption()
        {
            return false;
        }

        /// <summary>
        /// This is the only shelf here that turns the wire book support option on; the divider
        /// option is turned off just above.
        /// </summary>
        public override bool HasWireBookSupportOption()
        {
            return true;
        }

        #endregion Quote Method
        #region Display Method

        protected override float BackHeight()
        {
            // 1.531 is close to the 1 1/2" low back named in the description.
            return 1.531f;
        }

        protected override void Build()
        {
            Part = new FLBBSA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        #endregion Display Method
    }
}
