/*
 * Models the 23° sloped universal display divider shelf. The constructor fills the English and
 * French descriptions, the image and the shelf and divider settings. The quote methods supply the
 * divider line, the depth range, the product and the comment position. The display methods build
 * the part and work out the center height. Thickness, comment point and divider angle all reuse
 * the same 23 slope, and ShelfUtility turns it into geometry.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using AlsaRo.Galrotor;
using ProductsNET;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Tortatia.MoSystems.Galrotor
{
    public class AEUD23SAShelf : GalrotorShelf
    {
        #region Constructor

        public const string Id = "AEUD23SA";

        public AEUD23SAShelf()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEUD23S.360A",
                BaseDescriptionEnglish = "KIT 23° SLOPED DIVIDER UNIVERSAL DISPLAY SHELF",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON PERFORE PRESENTOIR INCLINE 23°",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            ImageLink = "Tortatia/Resources/Shelves/FS36UDA.png";

            // The thickness passed here comes from the GetThickness override below. That override
            // depends only on constants, so it gives the same value during construction as later.
            ConfigShelf(Id, "UNIVERSAL DISPLAY DIVIDER SHELF 23°", GetThickness(), true);
            ConfigReferenceShelf(false);
            // The divider's vertical offset is the negative shelf thickness. Its angle of 23
            // matches the slope given to ShelfUtility in GetThickness and GetCommentPoint.
            ConfigDivider(true, 6.611f, -GetThickness(), 23f, new Divider());
        }

        #endregion Constructor

        #region Quote Method

        public override void CalculateDividers(BOM quote, Tortatia.Products.Shared.Shelf shelf, float depth, float height, string install, string color)
        {
            // Adds exactly one F57 line whatever the shelf, depth or height passed in.
            quote.AddProduct(1, "F57", install, color, Material.MaterialEnum.Normal);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            return GetAvailableDepths(10, 32);
        }

        public override IProduct2 CreateProduct()
        {
            var product = new AExxUD23SA();
            product.SetSize(Shelf.Width, Shelf.Depth);
            product.SetDividerCount(GetDividerCount());
            return product;
        }

        public override string GetBaseShelf()
        {
            return "AEUDB23SA";
        }

        public override PointF GetCommentPoint()
        {
            // Keeps the base X but takes Y from the point (5.548, 0) run through
            // ShelfUtility.GetPoint with offset 0 and slope 23.
            return new PointF(base.GetCommentPoint().X, ShelfUtility.GetPoint(0, 0, 23, new PointF(5.548f, 0)).Y);
        }

        public override Dictionary<string, string> GetDividerOptions()
        {
            return new Dictionary<string, string>()
            {
                {"7", "UNIV/DISP SHELF DIVIDER"},
            };
        }

        public override float GetThickness()
        {
            return ShelfUtility.GetThickness(0, 0, 23, 8.048f);
        }

        #endregion Quote Method
        #region Display Method
        protected override void Build()
        {
            Part = new AEUD23SA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        protected override float CenterHeight()
        {
            if (!HasDividers)
            {
                return BackHeight();
            }
            // Moves the divider point (divider depth 5, divider height) by DividerZ and rotates it
            // by DividerAngle. The center height is whichever is higher, the back height or that
            // point's Y.
            var vector = Utils.Core.Matrix3x3.NewXYA(0, DividerHelper.DividerZ, DividerHelper.DividerAngle)
                .Transform(new PointF(GetDividerDepth(), GetDividerHeight()));
            return Math.Max(BackHeight(), vector.Y);
        }

        protected override float GetDividerDepth()
        {
            // This fixed depth of 5 is the X of the point that CenterHeight transforms.
            return 5;
        }

        #endregion Display Method
    }
}
