/*
 * Describes a base end bracket: a side profile with a notched foot and rounded top front, extruded
 * 0.375 thick and stood upright.
 */
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class BaseEndBracket : Part
    {
        public const float BRACKET_WIDTH = 0.375F;
        public const float BRACKET_HEIGHT = 7.375F;
        public const float RADIUS = 2F;
        public const float NOSE = 0.875F;
        public override void Render(IDrawer3D G3D){
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMesh().Render(G3D);
            G3D.Restore();
        }
        public override void SetSize(float Width, float Depth, float Height){
            base.SetSize(0, Depth + 0.1875F, BRACKET_HEIGHT);
        }
        private Mesh GetMesh() {
            return Extrusion.Create(GetPath2D(), BRACKET_WIDTH);
        }
        private SketchPath GetPath2D() {
            SketchPath P = new SketchPath();
            P.Add(0, 0);
            // A notch NOSE deep and 3 high is cut from the lower front corner.
            P.Add(Depth - NOSE, 0);
            P.Add(Depth - NOSE, 3);
            P.Add(Depth, 3);
            P.Add(Depth, BRACKET_HEIGHT + 1);
            // The arc's centre sits at y 8.375, so the radius 2 sweep ends at 10.375, which is
            // BRACKET_HEIGHT + 3 and meets the next point.
            P.AddArc(Depth - 2, BRACKET_HEIGHT + 1, 2, 0, 90, 15);
            P.Add(0, BRACKET_HEIGHT + 3);
            return P;
        }
    }
}
