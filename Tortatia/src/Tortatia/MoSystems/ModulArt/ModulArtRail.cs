/*
 * Flat 1.5 by 1/16 rail strip centred on X, with a lip 0.25 high at each edge; 0.6875 is 0.75
 * minus the lip width of 1/16. SetSize keeps only Depth.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtRail : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            // Left rail
            G3D.DrawCube(-0.75, 0, 0, 1 / 16f, Depth, 0.25);
            // Main rail
            G3D.DrawCube(-0.75, 0, 0, Width, Depth, Height);
            // Right rail
            G3D.DrawCube(0.6875, 0, 0, 1 / 16f, Depth, 0.25);

        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(1.5f, Depth, 1 / 16f);
        }
    }
}
