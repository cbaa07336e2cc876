/*
 * Models the pull-out media browsing box that sits above a base shelf. Calculate builds with the
 * section and adds one line from ProductCode, with no divider lines. CreateProduct makes an FxxSDA
 * product from the shelf size, and Build draws an FSDA part. It offers depths from 11 to 32, names
 * F36SDBSA as its base shelf and has a 4.5 back height.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using AlsaRo.Galrotor;
using ProductsNET;
using System.Collections.Generic;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36SDA : GalrotorShelf
    {
        #region Constructor

        public const string ID = "F36SDA";

        public F36SDA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AESMB.360A",
                OldCode = ID,
                BaseDescriptionEnglish = "KIT PULL OUT MEDIA BOX",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. TIROIR MEDIA COULISSANT",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            ImageLink = "Tortatia/Resources/Shelves/F36SDA.png";
            ConfigShelf(ID, "PULL OUT MEDIA BROWSING BOX", 0.75f, false);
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
            return Product.Create<FxxSDA>(Shelf.Width, Shelf.Depth);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // The range starts at 11, above the 10 used by the 23° shelves.
            return GetAvailableDepths(11, 32);
        }
        public override string GetBaseShelf()
        {
            // Names the base pull-out box class's Id string, F36SDBSA, whose range of 11 to 32 is
            // the same as this one.
            return "F36SDBSA";
        }

        public override bool HasDividerOption()
        {
            // There are no dividers, and Calculate adds only the box line.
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
            Part = new FSDA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        #endregion Display Method
    }
}
