/*
 * An aisle is an empty row in the plan. It is drawn only as a translucent highlight when selected,
 * and its plan width is exactly its Width.
 */
using System.Drawing;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoSystems.ModulArt;

namespace Tortatia.MoSystems.ArtRack {
    public class ArtRackAisle : ArtRackRow {

        public ArtRackAisle() {
        }

        public ArtRackAisle(float width) {
            Width = width;
        }

        public override void DrawPlan(IGraphics2D G) {
            if (Selected) G.DrawRectangle(0, 0, Width, Length, Color.Black, Color.FromArgb(100, Color.SteelBlue));
        }

        public override void DrawPlanBase(IGraphics2D G) {
        }

        public override float GetWidth() {
            return Width;
        }
    }
}
