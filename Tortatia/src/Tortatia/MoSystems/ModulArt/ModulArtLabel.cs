/*
 * White label plate with a fixed size of 1 by 0.1875 by 7; SetSize drops its arguments, and Render
 * passes Depth, Height, Width to DrawCube in that order.
 */
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtLabel : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.White);
            G3D.DrawCube(0, 0, 0, Depth, Height, Width);
            G3D.Restore();
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(1f, 0.1875f, 7f);
        }
    }
}
