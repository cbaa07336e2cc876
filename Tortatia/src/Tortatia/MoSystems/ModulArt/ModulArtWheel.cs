/*
 * Draws a wheel bracket: the same open outline extruded at z 0 and z 1 as two side plates, with a
 * white cylinder between them. SetSize passes its sizes through unchanged.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;
using Utils.Core3D;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtWheel : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            Extrusion.Create(GetPath2D()).Render(G3D, 0, 0, 0, 0, 0, 0);
            Extrusion.Create(GetPath2D()).Render(G3D, 0, 0, 1, 0, 0, 0);
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.White);
            // y -3 is where the bracket outline starts to taper, and z 0.25 puts the cylinder
            // between the plates at 0 and 1.
            G3D.Translate(0, -3, 0.25);
            G3D.DrawCylinder(2.125, 2.125, 0.5);
            G3D.Restore();
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, Depth, Height);
        }

        private SketchPath GetPath2D()
        {
            var Path2D = new SketchPath();
            // Open U shape 3 wide that runs straight down to -3, then narrows to a bottom 1.25
            // wide at -3.75.
            Path2D.Add(-1.5f, 0);
            Path2D.Add(-1.5f, -3);
            Path2D.Add(-0.625f, -3.75f);
            Path2D.Add(0.625f, -3.75f);
            Path2D.Add(1.5f, -3);
            Path2D.Add(1.5f, 0);
            return Path2D;
        }

        private SketchPath GetWheelPath2D()
        {
            var Path2D = new SketchPath();
            Path2D.AddArc(0, 0, 2.125f, 0, 360, 15);
            return Path2D;
        }
    }
}
