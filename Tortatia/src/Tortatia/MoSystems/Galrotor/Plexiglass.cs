/*
 * Renders a flat panel using the plexiglass material, then a thin hinge strip rendered at an
 * offset of Height. The hinge uses whatever material was active before the panel.
 */
using Foundation.Drawing3D;
using Utils.Core3D;
using Tortatia.MoParts;
using Tortatia.MoDraw;
using Extrusion = Utils.Core3D.Extrusion;

namespace Tortatia.MoSystems.Galrotor
{
    public class Plexiglass : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            // Save and Restore limit the plexiglass material to the panel, so the hinge and any
            // later parts keep the earlier material.
            G3D.Save();
            {
                Foundation.Drawing3D.Drawer3DExtensions.SetMaterial(G3D, MoDrawMaterials.Plexiglass);
                var Mesh = Extrusion.Create(GetPath2D(), Width);
                Mesh.Render(G3D, 0, Width, 0, 90, 0, 0);
            }

            G3D.Restore();

            var HingeMesh = Extrusion.Create(GetHingePath2D(), Width);
            HingeMesh.Render(G3D, 0, Width, Height, 90, 0, 0);
        }

        /// <summary>
        /// Depth is forced to 0.1 whatever the caller passes, so the panel outline is always 0.1
        /// thick.
        /// </summary>
        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(Width, 0.1f, Height);
        }

        /// <summary>
        /// A 0.2 by 1 rectangle running from 0 down to -1; Render places it at the Height offset.
        /// </summary>
        private SketchPath GetHingePath2D()
        {
            var Path = new SketchPath();
            Path.Add(0, -1);
            Path.Add(0.2f, -1);
            Path.Add(0.2f, 0);
            Path.Add(0, 0);
            return Path;
        }

        private SketchPath GetPath2D()
        {
            var Path = new SketchPath();
            Path.Add(0, 0);
            Path.Add(Depth, 0);
            Path.Add(Depth, Height);
            Path.Add(0, Height);
            return Path;
        }
    }
}
