/*
 * Defines the QSP perforated shelf. The constructor fixes its name, 0.75 thickness and image, and
 * ProductCode builds the catalog code from width, depth and a suffix. The overrides produce the
 * product model (the same QS type the plain shelf uses), the quote lines, the side drawing and the
 * 3D render. Each output adds a center back stop or front stop only when the matching Shelf flag
 * is checked, so all four outputs agree on which parts exist.
 */
using System;
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.SmartShelf;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using ProductsNET;
using Utils.Core;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSPSmartShelfShelf : SmartShelfShelf
    {
        public const string Id = "QSP";

        public QSPSmartShelfShelf()
        {
            PrivateName = "QSP Perforated Shelf";
            PrivateShortName = Id;
            PrivateDescription = "PERFORATED SHELF";
            PrivateThickness = 0.75f;
            ImageLink = "Tortatia/Resources/Shelves/QSP.png";
        }

        public override bool HasFrontStopOption() => false;

        protected override string ProductCode()
        {
            // The suffix comes from the shared shelving helper, keyed by this class's Id and the
            // current shelf.
            string suffix = SmartShelfShelving.GetSuffix(Id, Shelf);
            // Width and depth both go through BOM.Format's 8TH specifier, joined by a dot after
            // the fixed QSP prefix, with the suffix appended last.
            return BOM.Format("QSP{0:8TH}.{1:8TH}{2}", Shelf.Width, Shelf.Depth, suffix);
        }

        public override void Calculate(BOM quote, Section section)
        {
            // Base lines are added first; back stop and front stop lines follow only for the
            // options that are checked.
            base.Calculate(quote, section);

            if (Shelf.CenterBackStopOption.Checked)
            {
                CalculatePlainCenterBackStop(quote, section);
            }

            if (Shelf.FrontStopOption.Checked)
            {
                CalculateFrontStop(quote, section);
            }
        }

        public override IProduct2 CreateProduct()
        {
            // Builds the same QS product type as the plain shelf, sized from the current shelf's
            // width, depth and thickness.
            var p = new QS();
            p.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            p.SetFullDepth(Shelf.IsFullDepth());
            p.SetBackHeight(Shelf.CenterBackStopOption.Checked, GetBackHeight());
            p.SetFrontStop(Shelf.FrontStopOption.Checked, GetFrontStopHeight());
            p.SetReferenceShelf(ShelfCommand.GetReferenceShelf(Shelf), Shelf.GetReferenceShelfWidth());
            p.WireBookOption.Configure(Shelf.HasWireBookSupport(), Shelf.WireBookSupportOption.Count, Shelf.WireBookSupportOption.Choice);
            return p;
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            base.DrawSide(drawer, x, y, width, depth);

            if (Shelf.CenterBackStopOption.Checked)
            {
                // The final false matches the plain QS back stop style; the slotted QSS shelf
                // passes true.
                DrawSideBackStop(drawer, x, y, width, depth, false);
            }

            if (Shelf.FrontStopOption.Checked)
            {
                DrawSideFrontStop(drawer, x, y, width, GetFrontStopHeight());
            }
        }

        public override bool HasCenterBackStopOption()
        {
            return false;
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            RenderPlainShelf(drawer);

            if (Shelf.CenterBackStopOption.Checked)
            {
                RenderPlainBackStop(drawer);
            }

            if (Shelf.FrontStopOption.Checked)
            {
                RenderFrontStop(drawer);
            }

            // Save and Restore bracket the 0.75 lift along z, which equals this shelf's thickness.
            // Stored objects are placed at that height, and nothing rendered after Render returns
            // is shifted.
            drawer.Save();
            drawer.Translate(0, 0, 0.75);
            RenderStoredObjects(drawer);
            drawer.Restore();
        }

        protected override string GetPrefix()
        {
            return GetPrefixWith2Folds();
        }
    }
}
