/*
 * Models the media base shelf, which switches between single and double tier. The depth decides
 * the tier through FSMSA.IsDoubleTier, and the tier then drives four things: the divider quantity
 * in the quote, the comment point height, the zone rectangle, and which divider settings Build
 * applies. Build must run after the depth is known, because the constructor only sets
 * single-tier-like defaults. GetCommentPoint and GetZone read Part.Depth, so they depend on Build
 * having created the part.
 */
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using AlsaRo.Galrotor;
using ProductsNET;
using System.Collections.Generic;
using System.Drawing;

namespace Tortatia.MoSystems.Galrotor
{
    public class F36MSBA : GalrotorBaseShelf
    {
        #region Constructor

        public const string Id = "F36MSBA";

        public F36MSBA()
        {
            DetailedDescription = new GalrotorDescription
            {
                NewDescription = true,
                NewCode = "AEMSB.360A",
                OldCode = Id,
                BaseDescriptionEnglish = "KIT SINGLE/DOUBLE TIER MEDIA SHELF BASE",
                DimDescriptionEnglish = "{0}W X {1}D",
                BaseDescriptionFrench = "ENS. RAYON PRESENTOIR BASE A GRADIN SIMPLE/DOUBLE",
                DimDescriptionFrench = "{0}L X {1}P"
            };

            ImageLink = "Tortatia/Resources/Shelves/F36MSBA.png";
            ConfigShelf(Id, "SINGLE/DOUBLE TIER MEDIA BASE SHELF", 0,true);
            ConfigReferenceShelf(false);
            // These defaults are overwritten on every Build by ConfigSingleTier or
            // ConfigDoubleTier. Single tier uses the same values except a vertical offset of 3
            // instead of 0.
            ConfigDivider(true, 2.2f, 0, 11f, new MediaDivider());
        }

        #endregion Constructor
        #region Quote Method

        public override void CalculateDividers(BOM quote, Tortatia.Products.Shared.Shelf shelf, float depth, float height, string install, string color)
        {
            // Quotes two FMS67 dividers for a double-tier depth and one otherwise, so each tier
            // gets one.
            quote.AddProduct(FSMSA.IsDoubleTier(depth) ? 2 : 1, "FMS67", install, color, Material.MaterialEnum.Normal);
        }

        public override IProduct2 CreateProduct()
        {
            var product = new FxxMSBA();
            product.SetSize(Shelf.Width, Shelf.Depth);
            product.SetDividerCount(GetDividerCount());
            return product;
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Only a depth of 15 is offered.
            return new float[] { 15 };
        }

        public override PointF GetCommentPoint()
        {
            var x = base.GetCommentPoint().X;
            // The comment is placed at a height of 5 on a double tier and 4 on a single tier.
            var y = FSMSA.IsDoubleTier(Part.Depth) ? 5 : 4;
            return new PointF(x, y);
        }

        public override Dictionary<string, string> GetDividerOptions()
        {
            return new Dictionary<string, string>()
            {
                {"7", "MEDIA SHELF DIVIDER"},
            };
        }

        public override RectangleF GetZone(bool isSide)
        {
            if (FSMSA.IsDoubleTier(Part.Depth))
            {
                // A double tier gets a taller zone: 19.5 from the front and 20 from the side,
                // against 11 and 9 for a single tier.
                return !isSide ? new RectangleF(0, 0, 1, 19.5f) : new RectangleF(0, 0, 1, 20f);
            }
            else
            {
                return !isSide ? new RectangleF(0, 0, 1, 11) : new RectangleF(0, 0, 1, 9f);
            }
        }
        #endregion Quote Method
        #region Display Method
        protected override void Build()
        {
            Part = new FMSBA();
            Part.SetSize(Shelf.Width, Shelf.Depth);
            if (FSMSA.IsDoubleTier(Shelf.Depth))
            {
                ConfigDoubleTier();
            }
            else
            {
                ConfigSingleTier();
            }
        }

        private void ConfigDoubleTier()
        {
            // The double tier places the lower divider at 9.25 and 4 and the upper one at 2.2 and
            // 11.5, both at angle 11.
            ConfigDivider(true, 9.25f, 4, 11, new MediaDivider());
            ConfigDivider2(true, 2.2f, 11.5f, 11, new MediaDivider());
        }

        private void ConfigSingleTier()
        {
            ConfigDivider(true, 2.2f, 3, 11, new MediaDivider());
            // The second divider is turned off with a null part, so a shelf rebuilt from double to
            // single tier drops it.
            ConfigDivider2(false, 0, 3, 0, null);
        }
        #endregion Display Method
    }
}
