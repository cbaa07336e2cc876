/*
 * Draws a fixed base end bracket: a side profile with a notched foot and a straight front sloping
 * back, extruded 0.375 thick and stood upright.
 */
using System.Drawing;

using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class FixedBaseEndBracket : Part
    {
        public const float BRACKET_WIDTH = 0.375F;
        public const float BRACKET_HEIGHT = 7.375F;
        private const float BASE = 0;
        public const float NOSE = 0.875F;
        public override void Render(IDrawer3D G3D){
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMesh().Render(G3D);
            G3D.Restore();
        }
        public override void SetSize(float Width, float Depth, float Height){
            // Depth grows by 0.1875 and height is fixed at 7.375, so the profile tops out at 3 +
            // 7.375 = 10.375.
            base.SetSize(0, Depth + 0.1875F, BRACKET_HEIGHT);
        }
        private Mesh GetMesh() {
            return Extrusion.Create(GetPath2D(), BRACKET_WIDTH, Color.Transparent, Color.Black, true, true);
        }
        private SketchPath GetPath2D() {
            SketchPath P = new SketchPath();
            P.Add(0, 0);
            P.Add(Depth - 0.41f - NOSE, 0);
            P.Add(Depth - 0.41f - NOSE, 3);
            P.Add(Depth - 0.41f, 3);
            // The front slopes back 5.07, from Depth - 0.41 to Depth - 5.48.
            P.Add(Depth - 5.48f, 3 + Height);
            P.Add(0, 3 + Height);
            return P;
        }
    }
}
