/*
 * Renders a canopy bracket from one extruded side profile whose reach follows Depth; the rest of
 * the outline is fixed.
 */
using System.Drawing;

using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class CanopyBracket : Part
    {
        public const float BRACKET_WIDTH = 0.105F;
        public override void Render(IDrawer3D G3D){
            Extrusion.Create(GetPath2D(), BRACKET_WIDTH, Color.Transparent, Color.Black, true, true).Render(G3D, 0, 0, 0, 90, 0, 0);
        }
        private SketchPath GetPath2D() {
            SketchPath P = new SketchPath();
            P.Add(0, 0);
            P.Add(0, -3.625f);
            P.Add(1, -3.625f);
            P.AddArc(1, -3.125f, 0.5f, 270, 360, 15);
            P.Add(1.5f, -1.875f);
            // The negative step sweeps from 180 down to 90 degrees, taking the edge from (1.5,
            // -1.75) to (2.25, -1.0), where the straight run to Depth begins.
            P.AddArc(2.25f, -1.75f, 0.75f, 180, 90, -15);
            P.Add(Depth, -1.00f);
            P.Add(Depth, 0);
            P.Add(0, 0);
            return P;
        }
    }
}
