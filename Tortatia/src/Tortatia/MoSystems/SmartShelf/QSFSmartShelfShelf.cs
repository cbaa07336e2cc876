/*
 * Defines the QSF plain box shelf for the smart shelf system. The constructor fixes its catalog
 * name, 0.75 thickness and image. The overrides produce four outputs: a QSF product model,
 * bill-of-materials lines, 2D side and front drawings, and a 3D render. Unlike the plain QS shelf,
 * the back stop and side dividers are always produced here. The front stop in every output follows
 * Shelf.FrontStopOption.Checked, so that one flag keeps the product, the quote and the drawings in
 * step.
 */
using System;
using System.Drawing;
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
    public class QSFSmartShelfShelf : SmartShelfShelf
    {
        public const string Id = "QSF";

        public QSFSmartShelfShelf()
        {
            Format8th = true;
            PrivateName = "QSF Plain Box Shelf";
            PrivateShortName = Id;
            PrivateDescription = "PLAIN BOX SHELF";
            PrivateThickness = 0.75f;
            ImageLink = "Tortatia/Resources/Shelves/QSF.png";
        }

        /// <summary>
        /// Reports that a center back stop is always present; to match, DrawSide and Render add the
        /// back stop without checking any option.
        /// </summary>
        protected override bool HasAlwaysCenterBackStop => true;

        public override bool HasFrontStopOption()
        {
            return true;
        }

        public override IProduct2 CreateProduct()
        {
            var p = new QSF();
            p.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            p.SetFullDepth(Shelf.IsFullDepth());

            // Back height is passed without an on/off flag, unlike the QS and QSS product models,
            // which pass the checked state alongside it.
            p.SetBackHeight(GetBackHeight());
            p.SetFrontStop(Shelf.FrontStopOption.Checked, GetFrontStopHeight());
            p.SetReferenceShelf(ShelfCommand.GetReferenceShelf(Shelf), Shelf.GetReferenceShelfWidth());
            p.WireBookOption.Configure(Shelf.HasWireBookSupport(), Shelf.WireBookSupportOption.Count, Shelf.WireBookSupportOption.Choice);
            return p;
        }

        public override void Calculate(BOM quote, Section section)
        {
            // Base lines are added first; the front stop lines follow only when that option is
            // checked.
            base.Calculate(quote, section);

            if (Shelf.FrontStopOption.Checked)
            {
                CalculateFrontStop(quote, section);
            }
        }

        /// <summary>
        /// Draws the front of the full depth shelf.
        /// </summary>
        /// <param name="G">Graphics</param>
        /// <param name="X">X</param>
        /// <param name="Y">Top</param>
        /// <param name="Depth">Depth</param>
        public override void DrawFrontFullDepth(IGraphics2D G, float X, float Y, float Depth)
        {
            // Calls the base version directly, so this class's own DrawFrontStandard override,
            // with its full-depth band of height 6, is not drawn in the full-depth front.
            base.DrawFrontStandard(G, X, Y, Depth);
            // The front is split into two panels, each Depth/2 - 0.25 wide, with a 0.5 gap at the
            // center; for Depth 24 the panels are 11.75 wide and start at X and X + 12.25.
            G.DrawRectangle(X, Y + Thickness, Depth / 2 - 0.25f, 6, Color.Black, Color.Transparent);
            G.DrawRectangle(X + Depth / 2 + 0.25f, Y + Thickness, Depth / 2 - 0.25f, 6, Color.Black, Color.Transparent);
            // The light gray 0.5-wide, 5-high piece fills that center gap, starting at X + Depth/2
            // - 0.25 (X + 11.75 to X + 12.25 for Depth 24).
            G.DrawRectangle(X + Depth / 2 - 0.25f, Y + Thickness, 0.5, 5, Color.Black, Color.LightGray);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            base.DrawSide(drawer, x, y, width, depth);
            // The final false matches the plain QS shelf; the slotted QSS shelf passes true here.
            DrawSideBackStop(drawer, x, y, width, depth, false);
            // Two 0.125-wide black bars, 6 high, are inset symmetrically: the left bar spans x +
            // 0.75 to x + 0.875 and the right bar spans x + width - 0.875 to x + width - 0.75.
            drawer.DrawRectangle(x + 0.75f, y + Thickness, 0.125, 6, Color.Black, Color.Black);
            drawer.DrawRectangle(x + width - 0.875f, y + Thickness, 0.125, 6, Color.Black, Color.Black);


            if (Shelf.FrontStopOption.Checked)
            {
                DrawSideFrontStop(drawer, x, y, width, GetFrontStopHeight());
            }
        }

        public override void Render(IDrawer3D drawer)
        {
            // The material comes from the owning section's system and applies to every part
            // rendered after it.
            drawer.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            RenderPlainShelf(drawer);
            // Back stop and side dividers are rendered unconditionally, consistent with
            // HasAlwaysCenterBackStop.
            RenderPlainBackStop(drawer);
            RenderSideDividers(drawer);

            if (Shelf.FrontStopOption.Checked)
            {
                RenderFrontStop(drawer);
            }
        }

        protected override void DrawFrontStandard(IGraphics2D G, float X, float Y, float Depth)
        {
            base.DrawFrontStandard(G, X, Y, Depth);
            // Outlines a band of height 6 across the whole depth, offset from Y by Thickness,
            // after the base front is drawn.
            G.DrawRectangle(X, Y + Thickness, Depth, 6, Color.Black, Color.Transparent);
        }

        protected override string GetPrefix()
        {
            return GetPrefixWith2Folds();
        }
    }
}
