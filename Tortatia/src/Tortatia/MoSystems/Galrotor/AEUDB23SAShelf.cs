/*
 * Models the base version of the 23° sloped universal display divider shelf. It mirrors the
 * non-base shelf in structure, but several settings differ. The fourth ConfigShelf argument is
 * false. The divider offset and the ShelfUtility calls add 3 to the vertical offset. The kick
 * strip is set to 4. The depth range, the divider options and the CenterHeight logic are the same,
 * so a change to either class usually needs the matching change in the other.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using AlsaRo.Galrotor;
using ProductsNET;
using System;
using System.Collections.Generic;
using System.Drawing;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public class AEUDB23SAShelf : GalrotorBaseShelf
    {
        #region Constructor

        public const string Id = "AEUDB23SA";

        public AEUDB23SAShelf()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEUDB23S.360A",
                BaseDescriptionEnglish = "KIT BASE 23° SLOPED DIVIDER UNIVERSAL DISPLAY SHELF",
                DimDescriptionEnglish = "{0}W X {1}D (TRUE BRACKET DEPTH)",
                BaseDescriptionFrench = "ENS. RAYON DE BASE PERFORE PRESENTOIR INCLINE 23°",
                DimDescriptionFrench = "{0}L X {1}P (DIM REELLE COTE)"
            };

            ConfigShelf(Id, "UNIVERSAL DISPLAY DIVIDER BASE SHELF 23°", GetThickness(), false);
            ConfigReferenceShelf(false);
            // The divider sits 3 higher than on the non-base shelf: the offset is minus the
            // thickness plus 3. This matches the offset of 3 given to ShelfUtility in GetThickness
            // and GetCommentPoint.
            ConfigDivider(true, 6.611f, -GetThickness() + 3f, 23, new Divider());
        }

        #endregion Constructor

        #region Quote Method

        public override void CalculateDividers(BOM quote, Tortatia.Products.Shared.Shelf shelf, float depth, float height, string install, string color)
        {
            // Builds the code by putting the values 5 and 7 after F through BOM.Format. The
            // non-base shelf passes the literal F57 for the same single divider line.
            quote.AddProduct(1, BOM.Format("F{0:0}{1:#}", 5f, 7f), install, color, Material.MaterialEnum.Normal);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            return GetAvailableDepths(10, 32);
        }

        public override IProduct2 CreateProduct()
        {
            var product = new AExxUDB23SA();
            product.SetSize(Shelf.Width, Shelf.Depth);
            product.SetDividerCount(GetDividerCount());
            return product;
        }

        public override PointF GetCommentPoint()
        {
            // Same construction as the non-base shelf, except the vertical offset given to
            // ShelfUtility.GetPoint is 3 instead of 0.
            return new PointF(base.GetCommentPoint().X, ShelfUtility.GetPoint(0, 3, 23, new PointF(5.548f, 0)).Y);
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
            // Thickness uses the offset 3 and slope 23 with the same 8.048 length as the non-base
            // shelf, so the two thicknesses differ only through that offset.
            return ShelfUtility.GetThickness(0, 3, 23, 8.048f);
        }
        /// <summary>
        /// This kick strip size overrides the one from GalrotorBaseShelf.
        /// </summary>
        public override float GetKickStripSize()
        {
            return 4f;
        }
        #endregion Quote Method

        #region Display Method

        protected override void Build()
        {
            Part = new AEUDB23SA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
        }

        protected override float CenterHeight()
        {
            if (!HasDividers)
            {
                return BackHeight();
            }
            // The divider point (5, divider height) is shifted by DividerZ and rotated by
            // DividerAngle. The result is never lower than BackHeight because of the Math.Max.
            var vector = Matrix3x3.NewXYA(0, DividerHelper.DividerZ, DividerHelper.DividerAngle)
                .Transform(new PointF(GetDividerDepth(), GetDividerHeight()));
            return Math.Max(BackHeight(), vector.Y);
        }

        protected override float GetDividerDepth()
        {
            return 5;
        }

        #endregion Display Method
    }
}
