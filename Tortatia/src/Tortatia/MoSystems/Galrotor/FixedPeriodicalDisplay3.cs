/*
 * Draws a periodical display as a bent sheet spanning Width between two 0.15 thick side panels,
 * the same as FixedPeriodicalDisplay except for a 3 long bottom lip. SetSize fixes depth at 0.75.
 */
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class FixedPeriodicalDisplay3 : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            Extrusion.CreateSlim(GetPath2D(), Width).Render(G3D, 0, Width, 0, 90, 0, 0);
            Extrusion.Create(GetSidePath2D(), 0.15f).Render(G3D, 0, 0.15f, 0, 90, 0, 0);
            Extrusion.Create(GetSidePath2D(), 0.15f).Render(G3D, 0, Width, 0, 90, 0, 0);
        }
        public override void SetSize(float Width, float Depth, float Height){
            base.SetSize(Width, 0.75f, Height);
        }
        private SketchPath GetPath2D() {
            SketchPath P = new SketchPath();
            P.Add(3, 0);
            P.Add(0, 0);
            P.Add(0, Height);
            P.Add(-0.44f, Height);
            return P;
        }
        private SketchPath GetSidePath2D() {
            // The side outline is a rectangle 0.88 deep on the negative x side and Height tall.
            SketchPath P = new SketchPath();
            P.Add(0, 0);
            P.Add(0, Height);
            P.Add(-0.88f, Height);
            P.Add(-0.88f, 0);
            return P;
        }
    }
}
