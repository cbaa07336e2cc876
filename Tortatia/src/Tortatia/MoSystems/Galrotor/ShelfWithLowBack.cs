/*
 * Renders a shelf with a low back panel: two side plates, then a profile extruded along Width, all
 * turned 90 degrees. It matches ShelfWithBack except for the back height.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;
using Extrusion = Utils.Core3D.Extrusion;

namespace Tortatia.MoSystems.Galrotor
{
    public class ShelfWithLowBack : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, 0, 0, 90, 0, 0);
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, Width, 0, 90, 0, 0);
            Extrusion.CreateSlim(GetPath2D(), Width).Render(G3D, 0, Width, 0, 90, 0, 0);
        }

        /// <summary>
        /// The back rises only 1.531 above Height before its 0.31 outward turn. The rest of the
        /// profile across Depth and the front hook at Depth - 0.625 are the same as ShelfWithBack.
        /// </summary>
        private SketchPath GetPath2D()
        {
            var Path = new SketchPath();
            Path.Add(-0.31f, Height + 1.531f);
            Path.Add(-0.31f, Height + 1.531f);
            Path.Add(0, Height + 1.531f);
            Path.Add(0, Height);
            Path.Add(Depth, Height);
            Path.Add(Depth, 0);
            Path.Add(Depth - 0.625f, 0);
            Path.Add(Depth - 0.625f, 0.375f);
            Path.Add(Depth - 0.3125f, 0.375f);
            return Path;
        }

        /// <summary>
        /// Same inset trapezoid as the other shelves, so the side plates depend only on Depth and
        /// Height.
        /// </summary>
        private SketchPath GetPath2DSide()
        {
            var Path = new SketchPath();
            Path.Add(0.71875f, Height);
            Path.Add(1.03125f, 0.0625f);
            Path.Add(Depth - 1.03125f, 0.0625f);
            Path.Add(Depth - 0.71875f, Height);
            return Path;
        }
    }
}
