/*
 * Draws a periodical display from a thin bent sheet spanning Width and two 0.15 thick side panels,
 * each extruded from an outline and rotated 90 degrees about x. SetSize fixes depth at 0.75.
 */
using Foundation.Drawing3D;

using Tortatia.MoDraw;
using Tortatia.MoParts;

using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class FixedPeriodicalDisplay : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            Extrusion.CreateSlim(GetPath2D(), Width).Render(G3D, 0, Width, 0, 90, 0, 0);
            Extrusion.Create(GetSidePath2D(), 0.15f).Render(G3D, 0, 0.15f, 0, 90, 0, 0);
            Extrusion.Create(GetSidePath2D(), 0.15f).Render(G3D, 0, Width, 0, 90, 0, 0);
        }
        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, 0.75f, Height);
        }
        private SketchPath GetPath2D()
        {
            // An open line: a 1 long lip at the bottom, a rise of Height, and a 0.44 lip the other
            // way at the top.
            SketchPath P = new SketchPath();
            P.Add(1, 0);
            P.Add(0, 0);
            P.Add(0, Height);
            P.Add(-0.44f, Height);
            return P;
        }
        private SketchPath GetSidePath2D()
        {
            SketchPath P = new SketchPath();
            P.Add(0, 0);
            P.Add(0, Height);
            P.Add(-0.88f, Height);
            P.Add(-0.88f, 0);
            return P;
        }
    }
}
