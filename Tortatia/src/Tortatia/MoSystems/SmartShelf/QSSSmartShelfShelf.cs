/*
 * Defines the QSS slotted shelf, which adds dividers to the plain shelf options. Configure keeps
 * the divider option off while the center back stop is unchecked. The remaining overrides add the
 * slotted back stop with end or side dividers, the interior dividers and the front stop to the
 * quote, the product model, the side drawing and the 3D render. Back stop and divider branches
 * read the HasCenterBackStop and HasDividers properties, while the front stop reads
 * Shelf.FrontStopOption directly.
 */
using System;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using AlsaRo.SmartShelf;
using ProductsNET;

using ShelfSupport = Tortatia.Products.Shared.ShelfSupport;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSSSmartShelfShelf : SmartShelfShelf
    {
        public const string Id = "QSS";

        public QSSSmartShelfShelf()
        {
            Format8th = true;
            PrivateName = "QSS Slotted Shelf";
            PrivateShortName = Id;
            PrivateDescription = "SLOTTED SHELF";
            PrivateThickness = 0.75f;
            ImageLink = "Tortatia/Resources/Shelves/QSS.png";
        }

        public override void Calculate(BOM quote, Section section)
        {
            base.Calculate(quote, section);

            // Within this branch CalculateDivider is called twice, so whatever one call adds to
            // the quote appears twice, and only when the center back stop is present.
            if (HasCenterBackStop)
            {
                CalculateSlottedCenterBackStop(quote, section);
                Shelf.CalculateDivider(quote, section);
                Shelf.CalculateDivider(quote, section);
            }

            if (Shelf.FrontStopOption.Checked)
            {
                CalculateFrontStop(quote, section);
            }
        }

        public override void Configure()
        {
            // Dividers depend on the back stop: unchecking the back stop also unchecks dividers,
            // while checking it leaves the divider choice as it was.
            if (!Shelf.CenterBackStopOption.Checked)
            {
                Shelf.DividerOption.Checked = false;
            }
        }

        public override IProduct2 CreateProduct()
        {
            var p = new QSS();
            p.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            p.SetFullDepth(Shelf.IsFullDepth());
            p.SetBackHeight(Shelf.CenterBackStopOption.Checked, GetBackHeight());
            p.SetFrontStop(Shelf.FrontStopOption.Checked, GetFrontStopHeight());
            p.SetReferenceShelf(ShelfCommand.GetReferenceShelf(Shelf), Shelf.GetReferenceShelfWidth());
            // Divider count and height come from the same getters that DrawSide uses, so the
            // product model and the drawing report the same dividers.
            p.SetDividerCount(GetDividerCount());
            p.SetDividerHeight(GetDividerHeight());
            p.WireBookOption.Configure(Shelf.HasWireBookSupport(), Shelf.WireBookSupportOption.Count, Shelf.WireBookSupportOption.Choice);
            return p;
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            base.DrawSide(drawer, x, y, width, depth);

            if (HasCenterBackStop)
            {
                // true selects the slotted back stop style; end dividers are drawn only together
                // with it.
                DrawSideBackStop(drawer, x, y, width, depth, true);
                DrawSideEndDividers(drawer, x, y, width);
            }

            if (HasDividers)
            {
                // Dividers start Thickness away from y, not at y itself, and use the same count
                // and height as the product model.
                DrawSideDividers(drawer, x, y + Thickness, width,
                  GetDividerCount(), GetDividerHeight());
            }

            if (Shelf.FrontStopOption.Checked)
            {
                DrawSideFrontStop(drawer, x, y, width, GetFrontStopHeight());
            }
        }

        public override bool HasCenterBackStopOption()
        {
            return true;
        }

        public override bool HasDividerOption()
        {
            return true;
        }

        public override bool HasFrontStopOption()
        {
            return true;
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            // The slotted body is rendered first; the back stop and side dividers come as a pair,
            // mirroring the side drawing.
            RenderSlottedShelf(drawer);

            if (HasCenterBackStop)
            {
                RenderSlottedBackStop(drawer);
                RenderSideDividers(drawer);
            }

            if (HasDividers)
            {
                RenderDividers(drawer);
            }

            if (Shelf.FrontStopOption.Checked)
            {
                RenderFrontStop(drawer);
            }
        }

        protected override string GetPrefix()
        {
            return GetPrefixWith2Folds();
        }
    }
}
