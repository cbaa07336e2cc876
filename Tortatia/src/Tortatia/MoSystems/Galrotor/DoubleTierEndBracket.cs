/*
 * Draws a double-tier end bracket as a side profile extruded 0.375 thick and stood upright.
 */
using System.Drawing;

using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class DoubleTierEndBracket : Part
    {
        public const float BRACKET_WIDTH = 0.375f;
        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.Rotate(90, 1, 0, 0);
            GetMesh().Render(G3D);
            G3D.Restore();
        }
        public override void SetSize(float Width, float Depth, float Height)
        {
            // Height becomes 17 regardless of the argument; Depth passes through unchanged.
            base.SetSize(0, Depth, 16F + 1);
        }
        private Mesh GetMesh() {
            return Extrusion.Create(GetPath2D(), BRACKET_WIDTH, Color.Transparent, Color.Black, true, true);
        }
        private SketchPath GetPath2D() {
            SketchPath P = new SketchPath();
            P.Add(0, 0);
            P.Add(9.28f, 0);
            // The front runs to Depth at 1.25, steps back 0.5 by 3.75, then slopes to 2.25 at the
            // top.
            P.Add(Depth, 1.25f);
            P.Add(Depth - 0.5f, 3.75f);
            P.Add(2.25f, Height);
            P.Add(0, Height);
            return P;
        }
    }
}
