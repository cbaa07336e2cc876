/*
 * Defines the hi-bay top shelf, with a thickness of 1 and a height of 2. It offers shelf depths
 * that depend on the client. It draws itself as a cube in 3D and as an inset side outline in 2D.
 * For each section it adds one bill-of-materials line whose code is built from the section's
 * height and shelf depth.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.Products.HiBay {
    public class HiBayTopShelf : AbstractShelf {
        #region Constants

        public const string Id = "HIBAYTOP.SHELF";

        #endregion Constants

        #region Constructeurs et destructeurs

        public HiBayTopShelf() {
            PrivateName = "Hi-Bay Top Shelf";
            PrivateShortName = "Hi-Bay Top";
            PrivateDescription = "HI-BAY TOP SHELF";
            PrivateThickness = 1.00f;
            PrivateHeight = 2f;
            ImageLink = "Tortatia/Resources/Unknown.png";
        }

        #endregion Constructeurs et destructeurs

        #region Méthodes

        public override IEnumerable<float> GetAvailableDepths() {
            // Tortatia clients get every even depth from 18 to 36; all others get only 18 and 36.
            if (MoClientAccess.IsTortatia()) {
                GenericCollection<float> floats = new GenericCollection<float>();
                // The step of 2 is what limits the range to even values.
                floats.AddRange(Utils.Core.GenericService.GetFloats(18, 36, 2f));
                return floats;
            } else {
                GenericCollection<float> floats = new GenericCollection<float>();
                floats.Add(18f);
                floats.Add(36f);
                return floats;
            }
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer) {
            drawer.DrawCube(Shelf.Depth, Shelf.Width, PrivateThickness);
        }

        protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth) {
            // The outline is inset by 3.25 at each end, which is why 6.5 (2 × 3.25) comes off the
            // depth. The caller's y is ignored and the shelf's own position is used instead, so a
            // depth of 18 draws 11.5 long starting at x + 3.25.
            DrawSideBase(drawer, x + 3.25f, Shelf.GetPosition(), depth - 6.5f, Thickness);
        }

        public override void DrawSide(Foundation.Canvas.IGraphics2D drawer, float x, float y, float width, float depth) {
            // The caller's y is replaced by the shelf's position, so the side view always sits at
            // the shelf's own height.
            base.DrawSide(drawer, x, Shelf.GetPosition(), width, depth);
        }

        #endregion Méthodes

        public override void Calculate(MoMoney.BOM quote, Shared.Section section) {
            // Adds exactly one unit per call, with the code filled in from section.Height and
            // section.ShelfDepth.
            quote.AddProduct(1, MoMoney.BOM.Format("HB.012.{0:NNDDD}.{1:NNDDD}", section.Height, section.ShelfDepth));
        }
    }
}
