/*
 * Renders nothing. SetSize keeps only Depth, so the part takes up depth and no width or height.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.Galrotor
{
    public class Spacer : Part
    {
        public override void Render(IDrawer3D G3D)
        {
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(0, Depth, 0);
        }
    }
}
