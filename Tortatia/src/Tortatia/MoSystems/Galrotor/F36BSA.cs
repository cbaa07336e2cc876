/*
 * Models the base divider shelf with a back, quoted through an FxxBSA product and drawn as an FBSA
 * part. The constructor sets the description and a fixed 3.75 thickness. CreateProduct copies the
 * shelf size, divider count and divider height onto a new product. Depths are listed by its own
 * loop instead of the base range helper.
 */
using Tortatia.MoParts;
using AlsaRo.Galrotor;
using ProductsNET;
using System.Collections.Generic;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36BSA : GalrotorBaseShelf
    {
        #region Constructor

        public const string ID = "F36BSA";

        public F36BSA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEFSB.360A",
                OldCode = ID,
                BaseDescriptionEnglish = "KIT BASE DIVIDER SHELF WITH 5\"H BACK",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON DE BASE PERFORE AVEC DOS INTEGRE 5\"H",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            // The third argument here is the 3.75 thickness, where the 23° shelves pass a computed
            // GetThickness value.
            ConfigShelf(ID, "DIVIDER BASE SHELF", 3.75f, true);
        }

        #endregion Constructor
        #region Quote Method

        public override IProduct2 CreateProduct()
        {
            var product = new FxxBSA();
            product.SetSize(Shelf.Width, Shelf.Depth);
            product.SetDividerCount(GetDividerCount());
            // Unlike the 23° shelves, this product also receives the divider height, not just the
            // divider count.
            product.SetDividerHeight(GetDividerHeight());
            return product;
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Yields every whole depth from 7 to 32 inclusive, which is 26 values.
            for (var depth = 7f; depth <= 32f; depth++)
            {
                yield return depth;
            }
        }

        public override bool HasDividerOption()
        {
            return true;
        }

        #endregion Quote Method

        #region Display Method

        protected override float BackHeight()
        {
            // A back height of 4.5 is the floor that CenterHeight-style calculations compare
            // divider positions against.
            return 4.5f;
        }

        protected override void Build()
        {
            Part = new FBSA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        #endregion Display Method
    }
}
