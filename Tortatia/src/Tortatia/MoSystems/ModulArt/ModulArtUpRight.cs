/*
 * Square 2 by 2 post centred on the origin and rising Height; SetSize keeps only the given height.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtUpRight : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.DrawCube(-1, -1, 0, 2, 2, Height);
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(2f, 2f, Height);
        }
    }
}
