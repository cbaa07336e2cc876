/*
 * Renders a SmartGlide carriage as a box Depth by Width, 2.75 high and starting 0.25 up. Two
 * 1.5-unit black spheres serve as wheels near the ends of its width; the box is drawn before the
 * material is set, so it uses whatever material is current.
 */
using Tortatia.MoParts;
using Utils;
using Foundation.Drawing3D;
using Tortatia.MoDraw;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideCarriage : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();

            #region Caja
            G3D.DrawCube(0, 0, 0.25, Depth, Width, 2.75); // Base Rectangle Box
            #endregion

            #region Wheels
            // --- Wheels
            G3D.SetMaterial(MoDrawMaterials.MetalBlack);
            // Moves the origin to the front edge and rotates 90 degrees, so the -0.75 offsets
            // centre each sphere on its point.
            G3D.SetOrigin(Depth, 1.5, 1, 0, 90, 0);
            Utils.Core3D.SphereBuilder.Create(-0.75f, -0.75f, -0.75f, 1.5f, 1.5f, 1.5f).Render(G3D);
            Utils.Core3D.SphereBuilder.Create(-0.75f, Width - 3 - 0.75f, -0.75f, 1.5f, 1.5f, 1.5f).Render(G3D);
            #endregion
            G3D.Restore();
        }
        /// <summary>
        /// Adds nothing to the base sizing; it only forwards the call.
        /// </summary>
        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, Depth, Height);
        }
    }
}
