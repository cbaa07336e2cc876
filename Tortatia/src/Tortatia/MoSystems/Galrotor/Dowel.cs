/*
 * Models a rod whose only kept dimension is Width, drawn as a cylinder of that length.
 */
using Tortatia.MoParts;
using Utils.Core;
using Foundation.Drawing3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class Dowel : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            // Save and Restore keep the re-oriented origin from affecting later drawing.
            G3D.Save();
            G3D.SetOrigin(0, 0, 0, -90, 0, 0);
            G3D.DrawCylinder(0, 0, 0, 0.5f, 0.5f, Width); 
            G3D.Restore();
        }
        public override void SetSize(float Width, float Depth, float Height)
        {
            // Depth and Height are dropped to zero, so callers can pass anything there.
            base.SetSize(Width, 0, 0);
        }
    }
}
