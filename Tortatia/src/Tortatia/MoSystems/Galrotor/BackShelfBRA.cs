/*
 * Draws a back shelf panel as three extruded outlines: a bottom strip and a raised top band with
 * no contour, then the combined outline in the transparent material. Only Width comes from the
 * caller.
 */
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class BackShelfBRA : Part
    {
        public override void Render(IDrawer3D G3D){
            // Nested Save/Restore pairs keep the origin, contour and material changes from leaking
            // out.
            G3D.Save();
            G3D.SetOrigin(0.75, 0, 0, 90, 0, 90);
            G3D.Save();
            G3D.SetContour(System.Drawing.Color.Transparent);
            Extrusion.Create(GetBottomPath2D()).Render(G3D);
            Extrusion.Create(GetTopPath2D()).Render(G3D);
            G3D.Restore();
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.Transparent);
            Extrusion.Create(GetPath2D()).Render(G3D);
            G3D.Restore();
            G3D.Restore();
        }
        public override void SetSize(float Width, float Depth, float Height){
            // Passes depth 0 and height 10 in place of the given depth and height.
            base.SetSize(Width, 0, 10);
        }
        private SketchPath GetBottomPath2D() {
            SketchPath P = new SketchPath();
            P.Add(0, 0.75f);
            P.Add(Width, 0.75f);
            P.Add(Width, 7.351f);
            P.Add(0, 7.351f);
            return P;
        }
        /// <summary>
        /// Combines the bottom strip (0.75 to 7.351, full width) with the band 1 in from each end
        /// that rises to 0.75 + Height.
        /// </summary>
        private SketchPath GetPath2D() {
            SketchPath P = new SketchPath();
            P.Add(0, 0.75f);
            P.Add(Width, 0.75f);
            P.Add(Width, 7.351f);
            P.Add(Width - 1, 7.351f);
            P.Add(Width - 1, 0.75f + Height);
            P.Add(1, 0.75f + Height);
            P.Add(1, 7.351f);
            P.Add(0, 7.351f);
            return P;
        }
        private SketchPath GetTopPath2D() {
            SketchPath P = new SketchPath();
            P.Add(Width - 1, 7.351f);
            P.Add(Width - 1, 0.75f + Height);
            P.Add(1, 0.75f + Height);
            P.Add(1, 7.351f);
            return P;
        }
    }
}
