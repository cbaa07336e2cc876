/*
 * Draws a fixed end bracket as a trapezoid side profile whose front slopes back toward the top,
 * extruded 0.375 thick and stood upright.
 */
using System.Drawing;

using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class FixedEndBracket : Part
    {
        public const float BRACKET_WIDTH = 0.375F;
        public const float BRACKET_HEIGHT = 7.375F;
        private const float BASE = 0;
        public override void Render(IDrawer3D G3D){
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMesh().Render(G3D);
            G3D.Restore();
        }
        public override void SetSize(float Width, float Depth, float Height){
            // Depth grows by 0.1875 and height is fixed at 7.375, whatever is passed.
            base.SetSize(0, Depth + 0.1875F, BRACKET_HEIGHT);
        }
        private Mesh GetMesh() {
            return Extrusion.Create(GetPath2D(), BRACKET_WIDTH, Color.Transparent, Color.Black, true, true);
        }
        private SketchPath GetPath2D() {
            SketchPath P = new SketchPath();
            P.Add(0, -BASE);
            // With BASE at 0 the floor lies on y 0; the front slopes from Depth - 0.41 to Depth -
            // 5.48 at Height.
            P.Add(Depth - 0.41f, -BASE);
            P.Add(Depth - 5.48f, Height);
            P.Add(0, Height);
            return P;
        }
    }
}
