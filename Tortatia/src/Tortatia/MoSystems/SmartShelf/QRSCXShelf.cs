/*
 * Describes a hooked shelf with X-ray dividers: it adds its quote lines, builds the QRSCX product,
 * draws its side and front views and renders it in 3D. Quote, product, drawing and rendering all
 * read the same Shelf.XRayDividerOption. Divider positions come from GetXRayDividersPositions,
 * which spreads the middle dividers over the section height minus BarWidth and then adds end
 * dividers for the side count. Back-to-back hooked is the only support option and depths run from
 * 1 to 36. The front stop is quoted, drawn and rendered only when HasFrontStop is set.
 */
using AlsaRo.SmartShelf;
using ProductsNET;
using System;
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
    /// Smart Class: QRSCX X-RAY SHELF
    /// </summary>
    public class QRSCXShelf : AbstractShelf
    {

        public const string Id = "QRSCX";
        /// <summary>
        /// Subtracted from the section height to get the span that the dividers and the plain shelf
        /// cube occupy; a section height of 12 gives a span of 10.75.
        /// </summary>
        protected const float BarWidth = 1.25F;
        /// <summary>
        /// Trimmed from the depth in the front view, so the divider outline, which starts 1.75 in,
        /// leaves 1.75 at each end; a depth of 24 gives an outline 20.5 wide.
        /// </summary>
        private const float DividerDelta = 3.5F;
        /// <summary>
        /// Passed to DrawSideBase as the strip height, so the side base strip is drawn with zero
        /// height.
        /// </summary>
        private const float BackHeight = 0F;

        public QRSCXShelf()
        {
            PrivateName = "QRSCX X-RAY SHELF";
            PrivateShortName = Id;
            PrivateDescription = "QRSCX X-RAY SHELF";
            PrivateThickness = 1;
            PrivatePositionOffset = (-0.25F);
            ImageLink = "Tortatia/Resources/Shelves/QRSCXSH.png";
        }
        public override bool HasFrontStopOption()
        {
            return true;
        }
        #region "033. APP7 - Quote"

        public override void Calculate(BOM quote, Section section)
        {
            // Adds one shelf line per call, coded by ProductCode, in the system's shelving color.
            quote.AddProduct(1, ProductCode(), "SMART", System.GetShelvingColor());

            // --------------------------------------------
            // Calculate Dividers
            // --------------------------------------------
            CalculateDividers(quote, section);

            // --------------------------------------------
            // Calculate Front Stop
            // --------------------------------------------
            if (HasFrontStop)
                CalculateFrontStop(quote, section);

        }
        #endregion
        #region "034. APP8 - Create Shelf"

        public override IProduct2 CreateProduct()
        {
            // Divider positions are passed as an array from GetXRayDividersPositions, so the
            // product gets the same end and middle positions that Render draws.
            var shelf = new QRSCX();

            shelf.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            shelf.SetFrontStop(HasFrontStop, GetFrontStopHeight());
            shelf.SetDividerPositions(GetXRayDividersPositions().ToArray());
            return shelf;
        }
        #endregion
        #region "035. APP9 - Draw"
        public override void DrawFrontFullDepth(IGraphics2D drawer, float x, float y, float depth)
        {

        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // In side view only the middle dividers are drawn, each 0.5 taller than the option
            // height; the base strip and the dividers both start above the shelf thickness.
            var divider = Shelf.XRayDividerOption.Value;
            base.DrawSide(drawer, x, y, width, depth);

            // --------------------------------------------
            // Power Bar
            // --------------------------------------------
            DrawSideBase(drawer, x, y + Thickness, width, BackHeight);

            // --------------------------------------------
            // Divider
            // --------------------------------------------
            DrawSideDividers(drawer, x, y + Thickness, width, divider.MiddleCount, divider.Height + 0.5F);

            // --------------------------------------------
            // Front Stop
            // --------------------------------------------
            if (HasFrontStop)
                DrawSideFrontStop(drawer, x, y, width, GetFrontStopHeight());
        }
        #endregion
        #region "036. APP10 - Options"
        public override IEnumerable<float> GetAvailableDepths()
        {
            // Yields every whole depth from 1 to 36, which is 36 values.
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
            // Ignores the requested type; this shelf always reports hooked support.
            return ShelfSupport.SupportType.HOOKED;
        }
        public override RectangleF GetZone(bool hasSide)
        {
            var divider = Shelf.XRayDividerOption.Value;
            var height = divider.Height;
            // Dividers add their height minus 0.5 only when there is any side or middle divider.
            // For example, a height of 6 makes the zone Thickness plus 5.5, while no dividers
            // leave it at Thickness alone.
            var dividerDepth = divider.SideCount + divider.MiddleCount > 0 ? height - 0.5F : 0F;
            return new RectangleF(0, 0, 1, Thickness + dividerDepth);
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
        public override bool HasXRayDividerOption()
        {
            return true;
        }
        #endregion
        #region "037. APP11 - Render"
        public override void Render(IDrawer3D drawer)
        {
            QSDIV divider = new QSDIV();
            XRayDividerOption option = Shelf.XRayDividerOption.Value;
            // One divider object is sized once, at the option height plus 0.5, and is reused for
            // every position; the -1 width is passed as given.
            divider.SetSize(-1, Shelf.Depth, option.Height + 0.5F);

            RenderPlainShelf(drawer, Shelf.GetSection());
            foreach(var dividerPosition in GetXRayDividersPositions())
            {
                // Each divider is offset by the same 0.625 that the plain shelf cube starts at, so
                // positions count from the shelf's own start.
                divider.Render(drawer, 0F, 0.625F + dividerPosition,0F);
            }
            if (HasFrontStop)
                RenderFrontStop(drawer);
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
            var option = Shelf.XRayDividerOption.Value;
            base.DrawFrontStandard(drawer, x, y, depth);

            // Outlines the dividers in front view: the outline starts 1.75 in, is the depth minus
            // DividerDelta wide and the option height minus 0.5 tall, and sits on the shelf
            // thickness.
            drawer.DrawRectangle(x + 1.75, y + Thickness, depth - DividerDelta, option.Height - 0.5, Color.Black, Color.Transparent);
        }

        protected override string ProductCode()
        {
            // The code is the prefix, then the width and depth in BOM's 8TH format, then SH2WA; a
            // hooked shelf 20 or more deep gets the prefix QRSCX2B.
            return BOM.Format("{0}{1:8TH}.{2:8TH}SH2WA",
                    GetPrefix(),
                    Shelf.Width,
                    Shelf.Depth);
        }

        protected void RenderPlainShelf(IDrawer3D drawer, Section section)
        {
            // The cube's depth is the section's shelf depth and its length is the section height
            // minus BarWidth, starting 0.625 along the second axis.
            drawer.DrawCube(
                0, 0.625F, 0,
                section.GetShelfDepth(), section.Height - BarWidth, Thickness);
        }

        private void CalculateDividers(BOM quote, Section section)
        {
            var divider = Shelf.XRayDividerOption.Value;
            // The divider part code uses the section's shelf depth and the option height plus 1;
            // the quantity comes from the option's Count().
            var dividerProduct = ProductAPI.Format("QRCX.{0:8TH}.{1:8TH}",
                section.GetShelfDepth(),
                divider.Height + 1F);
            quote.AddProduct(divider.Count(), dividerProduct, "QSDIV", System.GetShelvingColor());

        }
        private string GetPrefix()
        {
            return GetPrefixWith2Folds();
        }

        private string GetPrefixWith2Folds()
        {
            // Adds 2B only when the shelf is both hooked and 20 or more deep; a hooked shelf 18
            // deep, or a shelf that is not hooked, keeps the bare short name.
            if (Shelf.IsHooked && Shelf.Depth >= 20F)
                return PrivateShortName + "2B";
            return PrivateShortName;
        }

        private GenericCollection<float> GetXRayDividersPositions()
        {
            var section = Shelf.GetSection();

            // Middle positions come from the inherited GetDividersPositions over the span below
            // BarWidth.
            var positions = GetDividersPositions(section.Height - BarWidth, Shelf.XRayDividerOption.Value.MiddleCount);

            // A side count of 1 inserts one end divider at 0; a side count of 2 also appends one
            // at the far end of the span, which is 10.75 for a section height of 12; any other
            // count adds no end dividers.
            switch (Shelf.XRayDividerOption.Value.SideCount)
            {
                case 1:
                    positions.Insert(0, 0);
                    break;
                case 2:
                    positions.Insert(0, 0);
                    positions.Add(Shelf.GetSection().Height - BarWidth);
                    break;
            }
            return positions;
        }
    }
}
