/*
 * Describes an end bracket as a side profile with rounded lower and upper front corners, extruded
 * 0.375 thick and stood upright.
 */
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class EndBracket : Part
    {
        public const float BRACKET_WIDTH = 0.375F;
        public const float BRACKET_HEIGHT = 7.375F;
        private const float RADIUS = 2 + 3.0f / 16;
        /// <summary>
        /// 27/64 = 0.421875; the profile's floor lies this far below the origin.
        /// </summary>
        private const float BASE = 27.0f / 64;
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
            P.Add(0, -BASE);
            P.Add(Depth - BASE, -BASE);
            P.AddArc(Depth - BASE, 0, BASE, 270, 360, 15);
            P.Add(Depth, Height - RADIUS);
            // With Height 7.375 the arc centre sits at 5.1875, and its radius of 2.1875 brings the
            // edge to Depth - 2.1875 at the top.
            P.AddArc(Depth - RADIUS, Height - RADIUS, RADIUS, 0, 90, 15);
            P.Add(0, Height);
            return P;
        }
    }
}
