/*
 * Renders a mobile QuadraL floor as a dark-gray box 3 units deeper than the part, topped by two
 * thin black strips. Its height is forced to 2.
 */
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLFloorMobile : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.DarkGray);
            G3D.DrawCube(0,0, 0, Depth+3, Width, Height);

            G3D.SetMaterial(MoDrawMaterials.MetalBlack);
            G3D.DrawCube(4, 0, Height, 1, Width, 0.1f);
            // Works out to Depth - 1. Example: depth 24 puts the strips at 4 and 23, each 1 deep
            // and 0.1 thick, on top of the box.
            G3D.DrawCube(2 + Depth - 2 - 1, 0, Height, 1, Width, 0.1f);
            G3D.Restore();
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, Depth, Height);
            this.Height = 2; // 2
        }
    }
}
