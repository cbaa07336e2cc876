/*
 * Describes the plain X-ray top shelf: it adds one quote line, builds a QRSCXT product sized to
 * the shelf, draws a side view with a zero-height base strip and renders a single 3D cube. It has
 * no dividers or front stop, so its zone is only the shelf thickness. It always reports hooked
 * support, back-to-back hooked is its only support option, and depths run from 1 to 36.
 */
using AlsaRo.SmartShelf;
using ProductsNET;
using System.Collections.Generic;
using System.Drawing;
using Tortatia.MoMoney;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using Utils.Core;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.SmartShelf
{
    /// <summary>
    /// Smart Class: QRSCXT X-RAY TOP SHELF
    /// </summary>
    public class QRSCXTShelf : AbstractShelf
    {

        public const string Id = "QRSCXT";
        protected const float BarWidth = 1.25F;

        public QRSCXTShelf()
        {
            PrivateName = "QRSCXT X-RAY TOP SHELF";
            PrivateShortName = Id;
            PrivateDescription = "QRSCXT X-RAY TOP SHELF";
            PrivateThickness = 1;
        }

        #region "033. APP7 - Quote"

        public override void Calculate(BOM quote, Section section)
        {
            // The quote code is QRSXT, then the fixed section height and the section's shelf
            // depth, each padded to at least two digits, then SH2WA; a shelf depth of 18 fills the
            // second slot with 18.
            quote.AddProduct(1, BOM.Format("QRSXT{0:00}{1:00}SH2WA", section.Height.Fix(),section.GetShelfDepth()), "SMART", System.GetShelvingColor());
        }
        #endregion
        #region "034. APP8 - Create Shelf"

        public override IProduct2 CreateProduct()
        {
            var shelf = new QRSCXT();

            shelf.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            return shelf;
        }
        #endregion
        #region "035. APP9 - Draw"
        public override void DrawFrontFullDepth(IGraphics2D drawer, float x, float y, float depth)
        {

        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // Adds the base strip above the shelf thickness with zero height after the base side
            // view.
            base.DrawSide(drawer, x, y, width, depth);

            // --------------------------------------------
            // Power Bar
            // --------------------------------------------
            DrawSideBase(drawer, x, y + Thickness, width, 0F);
        }
        #endregion
        #region "036. APP10 - Options"
        public override IEnumerable<float> GetAvailableDepths()
        {
            // Yields every whole depth from 1 to 36.
            for (float i = 1; i <= 36; i++)
                yield return i;
        }
        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> available_shelf_supports = new GenericCollection<ShelfSupportOption>();
            available_shelf_supports.Add(ShelfSupportOption.BackToBackHooked());
            return available_shelf_supports;
        }
        public virtual string GetShelfCode(Section section)
        {
            return ShortName;
        }
        public override ShelfSupport.SupportType GetSupportType(ShelfSupport.SupportType supportType)
        {
            // Returns HOOKED whatever type is asked for.
            return ShelfSupport.SupportType.HOOKED;
        }
        public override RectangleF GetZone(bool hasSide)
        {
            // The zone height is only the shelf thickness, because this shelf carries no dividers.
            return new RectangleF(0, 0, 1, Thickness);
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }
        public override bool HasReferenceShelfOption()
        {
            return false;
        }
        public override bool HasWireBookSupportOption()
        {
            return false;
        }
        #endregion
        #region "037. APP11 - Render"
        public override void Render(IDrawer3D drawer)
        {
            RenderPlainShelf(drawer);
        }
        #endregion

        public override bool ValidateHeight()
        {
            return true;
        }

        public override bool ValidateTiers()
        {
            return true;
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            base.DrawFrontStandard(drawer, x, y, depth);
        }

        protected override string ProductCode()
        {
            // Builds the short name, then width and depth as two-digit numbers, then A; a width of
            // 48 and a depth of 24 give QRSCXT4824A.
            return string.Format("{0}{1:00}{2:00}A",
                    PrivateShortName,
                    Shelf.Width,
                    Shelf.Depth);
        }

        protected void RenderPlainShelf(IDrawer3D drawer)
        {
            // The cube's depth comes from Shelf.Depth, and its length is the section height minus
            // BarWidth, starting 0.625 along the second axis.
            drawer.DrawCube(
                0, 0.625F, 0,
                Shelf.Depth, Shelf.GetSection().Height - BarWidth, Thickness);
        }
    }
}
