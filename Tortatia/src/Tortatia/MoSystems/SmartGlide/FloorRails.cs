/*
 * Renders the floor rail as one black metal box, 1 deep, 0.1 high and Width long, centred on x
 * zero.
 */
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.SmartGlide
{
    public class FloorRails : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.MetalBlack);
            G3D.DrawCube(-0.5, 0, 0, 1, Width, 0.1);
            G3D.Restore();
        }
    }
}
