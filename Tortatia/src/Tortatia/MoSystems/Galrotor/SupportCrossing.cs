/*
 * Renders nothing. SetSize keeps only Width, so the part takes up width and no depth or height.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.Galrotor
{
    public class SupportCrossing : Part
    {
        public override void Render(IDrawer3D G3D)
        {
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, 0, 0);
        }
    }
}
