/*
 * Defines the QS plain shelf, which is also the base of the heavy duty QSHD shelf. The constructor
 * fixes its name, 0.75 thickness and image. The overrides add an optional center back stop and
 * front stop across the quote, the QS product model, the side drawing and the 3D render, each
 * branch reading Shelf's option flags directly. Render also places the shelf's stored objects one
 * thickness up along z.
 */
using System;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using AlsaRo.SmartShelf;
using ProductsNET;
using Utils.Core;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSSmartShelfShelf : SmartShelfShelf
    {
        public const string Id = "QS";

        public QSSmartShelfShelf()
        {
            Format8th = true;
            PrivateName = "QS Plain Shelf";
            PrivateShortName = Id;
            PrivateDescription = "PLAIN SHELF";
            PrivateThickness = 0.75f;
            ImageLink = "Tortatia/Resources/Shelves/QS.png";
        }

        public override bool HasFrontStopOption()
        {
            return true;
        }

        public override void Calculate(BOM quote, Section section)
        {
            // Base lines are added first; plain back stop and front stop lines follow only for
            // checked options.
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
            var p = new QS();
            p.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            p.SetFullDepth(Shelf.IsFullDepth());
            // The back stop's checked state is passed with its height, whereas QSF passes only a
            // height.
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
                // false selects the plain back stop style; QSS passes true.
                DrawSideBackStop(drawer, x, y, width, depth, false);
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

            // The lift uses PrivateThickness rather than a literal, so it follows any subclass
            // that changes the thickness (QSHD keeps 0.75). Save and Restore keep the translation
            // from affecting later drawing.
            drawer.Save();
            drawer.Translate(0, 0, PrivateThickness);
            RenderStoredObjects(drawer);
            drawer.Restore();
        }

        protected override string GetPrefix()
        {
            // QSF, QSP and QSS return the same two-fold prefix.
            return GetPrefixWith2Folds();
        }
    }
}
