/*
 * Renders the carriage as a box raised 0.25 above the base, then moves the origin to its front
 * face with a 90-degree turn. There it draws two black metal spheres of diameter 1.5, centered by
 * the -0.75 offsets, one near each end.
 */
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using Utils.Core3D;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLCarriage : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();

            G3D.DrawCube(0, 0, 0.25, Depth, Width, 2.75);
            G3D.SetMaterial(MoDrawMaterials.MetalBlack);
            G3D.SetOrigin(Depth, 1.5, 1, 0, 90, 0);
            SphereBuilder.Create(-0.75f, -0.75f, -0.75f, 1.5f, 1.5f, 1.5f).Render(G3D);
            SphereBuilder.Create(-0.75f, Width - 3 - 0.75f, -0.75f, 1.5f, 1.5f, 1.5f).Render(G3D);

            G3D.Restore();
        }

        /// <summary>
        /// Passes the size straight to the base part.
        /// </summary>
        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, Depth, Height);
        }
    }
}
