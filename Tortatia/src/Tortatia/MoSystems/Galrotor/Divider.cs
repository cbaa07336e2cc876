/*
 * Shows a divider as an upright extruded panel with a rounded top front corner, and in side views
 * as a vertical line Height long.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class Divider : Part
    {
        private const float RADIUS = 2F;
        public override void DrawSide(IGraphics2D G, float X, float Y){
            G.DrawLine(X, Y, X, Y + Height);
        }
        public override void Render(IDrawer3D G3D){
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMesh().Render(G3D);
            G3D.Restore();
        }
        private Mesh GetMesh() {
            SketchPath P = new SketchPath();
            P.Add(0, 0);
            P.Add(Depth, 0);
            // The radius 2 arc meets the front edge at Height - 2 and the top edge at Depth - 2.
            P.AddArc(Depth - 2, Height - 2, 2, 0, 90, 15);
            P.Add(0, Height);
            return Extrusion.Create(P);
        }
    }
}
