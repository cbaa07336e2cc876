/*
 * Renders a divider as a plain base block under an upper panel with a rounded front corner, both
 * turned upright by a 90 degree rotation about x.
 */
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class BaseDivider : Part
    {
        private const float RADIUS = 2f;
        private const float BASEHEIGHT = 3;
        private const float SHELFTHICKNESS = 0.75f;
        public override void Render(IDrawer3D G3D){
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMeshTop().Render(G3D);
            GetMeshBottom().Render(G3D);
            G3D.Restore();
        }
        private Mesh GetMeshBottom() {
            SketchPath P = new SketchPath();
            P.Add(0, 0);
            P.Add(Depth - 1, 0);
            P.Add(Depth - 1, BASEHEIGHT);
            P.Add(0, BASEHEIGHT);
            return Extrusion.Create(P);
        }
        /// <summary>
        /// The upper panel runs from 3 up to 3 + 0.75 + Height, so Height 10 tops out at 13.75; the
        /// radius 2 arc rounds the front top corner.
        /// </summary>
        private Mesh GetMeshTop() {
            SketchPath P = new SketchPath();
            P.Add(0, BASEHEIGHT);
            P.Add(Depth, BASEHEIGHT);
            P.AddArc(Depth - 2, BASEHEIGHT + SHELFTHICKNESS + Height - 2, 2, 0, 90, 15);
            P.Add(0, BASEHEIGHT + SHELFTHICKNESS + Height);
            return Extrusion.Create(P);
        }
    }
}
