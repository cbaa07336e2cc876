/*
 * Draws a divider whose front slopes back, shows it as a vertical line in side views, and names it
 * by its height and depth.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class FHDivider : Part
    {
        public override void DrawSide(IGraphics2D G, float X, float Y){
            // The line stops at Height - 0.75, the same top as the mesh.
            G.DrawLine(X, Y, X, Y + Height - 0.75f);
        }
        public override string GetProduct(){
            // Height goes in with no format, and one is subtracted from the fixed depth before
            // formatting.
            return string.Format("FH{0}{1}", Height, GenericService.Fix(Depth) - 1);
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
            P.Add(Depth - 1, 0);
            // The front slopes back 1.875 from bottom to top.
            P.Add(Depth - 1 - 1.875f, Height - 0.75f);
            P.Add(0, Height - 0.75f);
            return Extrusion.Create(P);
        }
    }
}
