/*
 * Floor part under a fixed carriage, rendered in 3D as one dark gray box.
 */
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideFloorFixed : Part
    {
        public override void Render(IDrawer3D G3D )
        {
            G3D.Save();
            G3D.SetMaterial(MoDrawMaterials.DarkGray);
            G3D.DrawCube(0, 0, 0, Depth, Width, Height);
            G3D.Restore();
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, Depth, Height);
            // Replaces the height just set by the base call, so the box is always 2 units tall.
            this.Height = 2;
        }
    }
}
