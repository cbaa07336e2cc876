/*
 * A carriage row is drawn in plan as a white rectangle with a 2-unit centre strip, the shared
 * layout drawn at its centre line, and a highlight when selected. Its base view draws one trolley
 * box per rail of the owning system.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoSystems.ModulArt;
using Utils.Core;

namespace Tortatia.MoSystems.ArtRack {

    public class ArtRackCarriage : ArtRackRow {
        /// <summary>
        /// Picks the rail list used for the trolleys: RailsA when true, RailsB when false.
        /// </summary>
        public bool Even;

        public override void DrawPlan(IGraphics2D G) {
            G.DrawRectangle(0, 0, Width, Length, Color.Black, Color.White);
            G.DrawRectangle(Width / 2 - 1, 0, 2, Length, Color.Black, Color.White);
            ModulArtHandle.Instance.DrawLayout(G, Width / 2, 0);
            if (Selected) G.DrawRectangle(0, 0, Width, Length, Color.Black, Color.FromArgb(100, Color.SteelBlue));
        }

        public override void DrawPlanBase(IGraphics2D G) {
            DrawPlanCarriageTrolleys(G, Even ? GetSystem().RailsA : GetSystem().RailsB);
        }

        public int GetMeshCount() {
            // One mesh for each started 48 units of length, e.g. a length of 100 gives ceil(2.08)
            // = 3 meshes, each 33.33 wide.
            return (int)MathService.Ceiling(Length / 48);
        }

        public float GetMeshWidth() {
            return Length / GetMeshCount();
        }

        public override float GetWidth() {
            // Reports one unit more than Width.
            return Width + 1;
        }

        void DrawPlanCarriageTrolleys(IGraphics2D G, List<ArtRackRail> rails) {
            foreach (ArtRackRail rail in rails) {
                G.DrawRectangle(-5.605, rail.Position - 2.2815f, 22.21, 4.563, Color.Black, Color.White);
            }
        }
    }
}
