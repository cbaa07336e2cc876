/*
 * Draws a periodic end bracket from a fixed outline that no size value changes, and reports one
 * fixed product code.
 */
using System.Drawing;

using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class FixedPeriodicEndBracket : Part
    {
        public const float BRACKET_WIDTH = 0;
        public override string GetProduct(){
            return "19.270.451.xx";
        }
        public override void Render(IDrawer3D G3D){
            // Rotating 90 degrees about x stands the profile upright.
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMesh().Render(G3D);
            G3D.Restore();
        }
        private Mesh GetMesh() {
            return Extrusion.Create(GetPath2D(), BRACKET_WIDTH, Color.Transparent, Color.Black, true, true);
        }
        private SketchPath GetPath2D() {
            SketchPath P = new SketchPath();
            P.Add(0, 0);
            P.Add(2.13f, 0);
            // Both front points lie at x 10.37; the profile is 7.8 tall.
            P.Add(7.30f + 3.07f, 2.67f);
            P.Add(7.30f + 3.07f, 3.92f);
            P.Add(2.25f, 7.8f);
            P.Add(0, 7.8f);
            return P;
        }
    }
}
