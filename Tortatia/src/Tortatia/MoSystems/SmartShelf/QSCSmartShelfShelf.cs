/*
 * Slotted box shelf with a centered back stop, end dividers, optional middle dividers and an
 * optional front stop. CreateProduct copies the shelf's size, full depth, back height, front stop,
 * reference shelf, divider and wire book settings into an AlsaRo QSC product. Calculate adds a
 * front stop line to the base quote. DrawSide and Render lay the parts down in a fixed order.
 * SetDefaultOptions turns on two dividers with choice 6, and GetPrefix uses the prefix with folds.
 */
using AlsaRo.SmartShelf;
using ProductsNET;
using System;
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
    /// Smart Class: QSC Slotted Box Shelf
    /// </summary>
    public class QSCSmartShelfShelf : SmartShelfShelf
    {
        public const string Id = "QSC";
        protected override bool HasAlwaysCenterBackStop {
            get
            {
                return true;
            }
        }

        public QSCSmartShelfShelf()
        {
            Format8th = true;
            PrivateName = "QSC Slotted Box Shelf";
            PrivateShortName = Id;
            PrivateDescription = "SLOTTED BOX SHELF";
            PrivateThickness = 0.75F;
            ImageLink = "Tortatia/Resources/Shelves/QSC.png";
        }

        public override bool HasFrontStopOption()
        {
            return true;
        }
        #region "033. APP7 - Quote"

        #endregion"
        #region "034. APP8 - Create Shelf"
        public override IProduct2 CreateProduct()
        {
            var shelf = new AlsaRo.SmartShelf.QSC();

            shelf.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            shelf.SetFullDepth(Shelf.IsFullDepth());
            shelf.SetBackHeight(GetBackHeight());
            shelf.SetFrontStop(HasFrontStop, GetFrontStopHeight());
            shelf.SetReferenceShelf(ShelfCommand.GetReferenceShelf(Shelf), Shelf.GetReferenceShelfWidth());
            shelf.SetDividerCount(GetDividerCount());
            shelf.SetDividerHeight(GetDividerHeight());
            shelf.WireBookOption.Configure(Shelf.HasWireBookSupport(), Shelf.WireBookSupportOption.Count, Shelf.WireBookSupportOption.Choice);
            return shelf;
        }
        public override void Calculate(BOM quote, Section section)
        {
            // The front stop line follows the FrontStopOption check box rather than HasFrontStop.
            base.Calculate(quote, section);
   
            // --------------------------------------------
            // Calculate Front Stop
            // --------------------------------------------
            if (Shelf.FrontStopOption.Checked)
                CalculateFrontStop(quote, section);
        }
        #endregion
        #region "035. APP9 - Draw"
        public override void DrawFrontFullDepth(IGraphics2D drawer, float x, float y, float depth)
        {
            // Calls the base front view directly, so the 6-tall outline that this class's
            // DrawFrontStandard adds is not drawn here.
            base.DrawFrontStandard(drawer, x, y, depth);

            //Back Stop
            var endDivider = new QSDIV();
            // Each half divider is half the depth less 0.25 deep and 6 tall; a depth of 24 gives
            // 11.75.
            endDivider.SetSize(-1, depth / 2F - 0.25F, 6);

            // The first half starts 0.25 past the middle, at x + 12.25 for a depth of 24; the
            // mirrored copy about x + depth / 2 covers the other half, leaving a 0.5 gap at the
            // center.
            endDivider.DrawElevationB(drawer, x + depth / 2F + 0.25F, y + Thickness);

            // Save and Restore keep the mirror from applying to the back stop drawn afterwards.
            drawer.Save();
            drawer.MirrorAxisY(x + depth / 2F);
            endDivider.DrawElevationB(drawer, x + depth / 2F + 0.25F, y + Thickness);
            drawer.Restore();

            // The back stop fills the 0.5 gap between the halves, from x + 11.75 to x + 12.25 for
            // a depth of 24, and is GetBackHeight tall.
            drawer.DrawRectangle(x + depth / 2F - 0.25F, y + Thickness, .5, GetBackHeight(), Color.Black, Color.LightGray);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // Parts are drawn over the base side view in this order: back stop, end dividers,
            // middle dividers only when HasDividers is set, then the front stop only when
            // HasFrontStop is set.
            base.DrawSide(drawer, x, y, width, depth);

            // --------------------------------------------
            // Back Stop
            // --------------------------------------------
            DrawSideBackStop(drawer, x, y, width, depth, true);

            // --------------------------------------------
            // End Dividers
            // --------------------------------------------
            DrawSideEndDividers(drawer, x, y, width);

            // --------------------------------------------
            // Divider
            // --------------------------------------------
            if (HasDividers)
            {
                DrawSideDividers(drawer, x, y + Thickness, width, GetDividerCount(), GetDividerHeight());
            }
            // --------------------------------------------
            // Front Stop
            // --------------------------------------------
            if (HasFrontStop)
                DrawSideFrontStop(drawer, x, y, width, GetFrontStopHeight());
        }
        #endregion
        #region "036. APP10 - Options"
        public override bool HasDividerOption()
        {
            return true;
        }

        #endregion
        #region "037. APP11 - Render"
        public override void Render(IDrawer3D drawer)
        {
            // The material is set before any part is drawn, so every part rendered below uses the
            // system material.
            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());

            RenderSlottedShelf(drawer);
            RenderSlottedBackStop(drawer);
            RenderSideDividers(drawer);
            RenderDividers(drawer);
            if (HasFrontStop)
                RenderFrontStop(drawer);
        }
        #endregion
        public override void SetDefaultOptions(Shelf shelf)
        {
            // Writes the defaults into the shelf that is passed in, not into this object's Shelf.
            shelf.DividerOption.Checked = true;
            shelf.DividerOption.Count = 2;
            shelf.DividerOption.Choice = "6";
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            base.DrawFrontStandard(drawer, x, y, depth);
            // Adds an outline 6 tall across the whole depth, on top of the shelf thickness.
            drawer.DrawRectangle(x, y + Thickness, depth, 6, Color.Black, Color.Transparent);
        }

        protected override string GetPrefix()
        {
            return GetPrefixWith2Folds();
        }
    }
}
