/*
 * Defines the plain hi-bay shelf. It matches the backstop variant in its depths, 3D slab and front
 * standard, but keeps the inherited side view and quotes a different part series. Each Calculate
 * call adds one part to the bill of materials.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.Products.HiBay
{
    public class HiBayShelf : AbstractShelf
    {
        public const string Id = "HIBAY.SHELF";

        public HiBayShelf()
        {
            PrivateName = "Hi-Bay Shelf";
            PrivateShortName = "Hi-Bay";
            PrivateDescription = "HI-BAY SHELF";

            PrivateThickness = 1;
            PrivateHeight = 2;
            ImageLink = "Tortatia/Resources/Shelves/HiBayShelf.png";
        }

        /// <summary>
        /// Tortatia users get every even depth from 18 to 36; all others get only 18 and 36.
        /// </summary>
        public override IEnumerable<float> GetAvailableDepths()
        {
            if (MoClientAccess.IsTortatia())
            {
                var c = new GenericCollection<float>();
                // A new collection is built on every call, whichever branch runs.
                c.AddRange(GenericService.GetFloats(18, 36, 2));
                return c;
            }

            return new GenericCollection<float>
            {
                18,
                36
            };
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.DrawCube(Shelf.Depth, Shelf.Width, PrivateThickness);
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            // The inset is 3.25 at both ends, as on the backstop shelf, so a depth of 36 gives a
            // standard 29.5 long that starts at x + 3.25.
            DrawSideBase(drawer, x + 3.25F, y, depth - 6.5F, Thickness);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // Defers entirely to AbstractShelf, while the backstop shelf overrides this to draw
            // two outlines.
            base.DrawSide(drawer, x, y, width, depth);
        }

        public override void Calculate(BOM quote, Section section)
        {
            // The HB.011 series tells this shelf apart from the backstop shelf's HB.010, and both
            // codes are built from the section's height and shelf depth.
            quote.AddProduct(1, BOM.Format("HB.011.{0:NNDDD}.{1:NNDDD}", section.Height, section.ShelfDepth));
        }
    }
}
