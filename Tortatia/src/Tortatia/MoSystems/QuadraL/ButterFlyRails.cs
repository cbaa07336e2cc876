/*
 * Draws the part as a thin black metal bar as wide as the part; Save and Restore keep the material
 * change local to this part.
 */
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;
using Utils.Core3D;

namespace Tortatia.MoSystems.QuadraL
{
    public class ButterFlyRails : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.MetalBlack);
            G3D.DrawCube(-0.5, 0, 0, 1, Width, 0.1f);
            G3D.Restore();
        }
    }
}
