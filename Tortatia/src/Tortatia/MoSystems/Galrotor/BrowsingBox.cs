/*
 * Draws an open-topped box from five cubes: a 0.1 thick floor and four 0.1 thick walls rising
 * 6.121 from the floor's top.
 */
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class BrowsingBox : Part
    {
        public override void Render(IDrawer3D G3D){
            G3D.DrawCube(0, 0, 0, Depth, Width, 0.1f);
            G3D.DrawCube(0, 0, 0.1f, 0.1f, Width, 0.1f + 5.971f + 0.05f);
            G3D.DrawCube(0, 0, 0.1f, Depth, 0.1f, 0.1f + 5.971f + 0.05f);
            G3D.DrawCube(0, Width - 0.1f, 0.1f, Depth, 0.1f, 0.1f + 5.971f + 0.05f);
            G3D.DrawCube(Depth - 0.1f, 0, 0.1f, 0.1f, Width, 0.1f + 5.971f + 0.05f);
        }
        public override void SetSize(float Width, float Depth, float Height){
            // Height is forced to 0; Render never reads it.
            base.SetSize(Width, Depth, 0);
        }
    }
}
