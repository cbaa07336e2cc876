/*
 * Draws a cross member as one box along its length, with depth and height always forced to 2 and
 * centred on the local axis by the -1 offsets.
 */
using Foundation.Drawing3D;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtCross : Tortatia.MoParts.Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.DrawCube(0, -1, -1, Width, Depth, Height);
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, 2f, 2f);
        }

        public ModulArtCross()
        {
        }
    }
}
