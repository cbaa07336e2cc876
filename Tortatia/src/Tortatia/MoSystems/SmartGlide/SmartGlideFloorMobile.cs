/*
 * Floor part under a mobile carriage: a dark gray box 3 units deeper than the part, with two thin
 * black strips on its top and a height fixed at 2.
 */
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideFloorMobile : Part
    {
        public override void Render(IDrawer3D G3D )
        {
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.DarkGray);
            G3D.DrawCube( 0, 0, 0, Depth + 3, Width, Height);

            G3D.SetMaterial(MoDrawMaterials.MetalBlack);
            G3D.DrawCube(4, 0, Height, 1, Width, 0.10f);
            // 2 + Depth - 2 - 1 reduces to Depth - 1, so this strip is 1 unit wide and ends at
            // Depth.
            G3D.DrawCube(2+Depth-2-1, 0, Height, 1, Width, 0.10f);
            G3D.Restore();
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, Depth, Height);
            this.Height = 2;
        }
    }
}
