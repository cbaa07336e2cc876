/*
 * Models the base pull-out media box. It follows the same quoting pattern as the upper box: build
 * with the section, add one ProductCode line, create an FxxSDBSA product and draw an FSDBSA part.
 * It differs in its 3.75 thickness, against 0.75 for the upper box, and in the false fourth
 * ConfigShelf argument.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using AlsaRo.Galrotor;
using ProductsNET;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36SDBSA : GalrotorBaseShelf
    {
        #region Constructor

        public const string ID = "F36SDBSA";

        public F36SDBSA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AESMBB.360A",
                OldCode = ID,
                BaseDescriptionEnglish = "KIT BASE PULL OUT MEDIA BOX",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. TIROIR  MEDIA COULISSANT DE BASE",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            // The short description is the same as the upper box's, so the two differ in listings
            // only through Id and thickness.
            ConfigShelf(ID, "PULL OUT MEDIA BROWSING BOX", 3.75f, false);
        }

        #endregion Constructor
        #region Quote Method

        public override void Calculate(BOM quote, Tortatia.Products.Shared.Section section)
        {
            BuildAll(section);
            quote.AddProduct(1, ProductCode(), Part.PartInstall, Part.PartColor, Material.MaterialEnum.Normal);
        }


        public override IProduct2 CreateProduct()
        {
            return Product.Create<FxxSDBSA>(Shelf.Width, Shelf.Depth);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Matches the upper box's 11 to 32 range, so any depth chosen for one is also offered
            // for the other.
            return GetAvailableDepths(11, 32);
        }

        public override bool HasDividerOption()
        {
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
            Part = new FSDBSA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        #endregion Display Method
    }
}
