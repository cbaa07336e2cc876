/*
 * Renders a fixed QuadraL floor as a plain dark-gray box, with its height forced to 2 whatever
 * size is requested.
 */
using Tortatia.MoDraw;
using Tortatia.MoParts;
using Foundation.Drawing3D;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLFloorFixed : Part
    {

        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.DarkGray);
            G3D.DrawCube(0,0, 0, Depth, Width, Height);

            G3D.Restore();
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, Depth, Height);
            // Overrides the height given to SetSize; width and depth keep the base values.
            this.Height = 2; // 2
        }
    }
}
