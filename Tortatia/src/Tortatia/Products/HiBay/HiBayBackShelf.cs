/*
 * Defines a hi-bay shelf with a backstop. It lists the depths a user may pick, draws the shelf as
 * a 3D slab and in 2D front and side views, and adds one part per section to a bill of materials.
 * Drawing and pricing read the shelf and section through members inherited from AbstractShelf.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.Products.HiBay
{
    public class HiBayBackShelf : AbstractShelf
    {
        public const string Id = "HIBAYBACK.SHELF";

        public HiBayBackShelf()
        {
            PrivateName = "Hi-Bay w/ Backstop Shelf";
            PrivateShortName = "Hi-Bay Back";
            PrivateDescription = "HI-BAY BACK SHELF";

            PrivateThickness = 1;
            PrivateHeight = 2;
            ImageLink = "Tortatia/Resources/Shelves/HiBayBackShelf.png";
        }

        /// <summary>
        /// Tortatia users get every even depth from 18 to 36; all others get only 18 and 36.
        /// </summary>
        public override IEnumerable<float> GetAvailableDepths()
        {
            if (MoClientAccess.IsTortatia())
            {
                var c = new GenericCollection<float>();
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
            // The slab spans the shelf's depth and width and is PrivateThickness thick, which the
            // constructor sets to 1.
            drawer.DrawCube(Shelf.Depth, Shelf.Width, PrivateThickness);
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            // The standard is inset 3.25 at each end. For a depth of 24 it starts at x + 3.25 and
            // runs 24 - 6.5 = 17.5.
            DrawSideBase(drawer, x + 3.25F, y, depth - 6.5F, Thickness);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // Two outlines share one origin, the first using twice the shelf thickness and the
            // second the thickness itself; the plain hi-bay shelf keeps the inherited side view
            // instead.
            DrawSideBase(drawer, x, y, width, Thickness * 2);
            DrawSideBase(drawer, x, y, width, Thickness);
        }

        public override void Calculate(BOM quote, Section section)
        {
            // Each call adds a quantity of one, with an HB.010 part code built from the section's
            // height and shelf depth.
            quote.AddProduct(1, BOM.Format("HB.010.{0:NNDDD}.{1:NNDDD}", section.Height, section.ShelfDepth));
        }
    }
}
