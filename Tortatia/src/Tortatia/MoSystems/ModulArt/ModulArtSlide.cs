/*
 * Slide bar 1.5 by 1.5 centred on X along Depth, with a block 1 high starting 0.5 below it;
 * SetSize keeps only Depth.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtSlide : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.DrawCube(-0.75, 0, 0, Width, Depth, Height);
            G3D.DrawCube(-0.75, 0, -0.5, Width, Depth, 1);
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(1.5f, Depth, 1.5f);
        }
    }
}
