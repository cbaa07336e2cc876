/*
 * Renders a shelf like PlainShelf, but the edge at x 0 rises into a back panel and the sides are
 * drawn before the shelf. The side plates use the same trapezoid as PlainShelf.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;
using Extrusion = Utils.Core3D.Extrusion;

namespace Tortatia.MoSystems.Galrotor
{
    public class ShelfWithBack : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            // sides
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, 0, 0, 90, 0, 0);
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, Width, 0, 90, 0, 0);
            // shelf
            Extrusion.CreateSlim(GetPath2D(), Width).Render(G3D, 0, Width, 0, 90, 0, 0);
        }

        /// <summary>
        /// At x 0 the profile climbs from Height to Height + 4.563, then turns 0.31 outward with a
        /// 0.25 drop. From there it runs across Depth and ends in the same front hook as
        /// PlainShelf, 0.625 by 0.375, finishing at Depth - 0.3125.
        /// </summary>
        private SketchPath GetPath2D()
        {
            var Path = new SketchPath();
            Path.Add(-0.31f, Height + 4.563f - 0.25f);
            Path.Add(-0.31f, Height + 4.563f);
            Path.Add(0, Height + 4.563f);
            Path.Add(0, Height);
            Path.Add(Depth, Height);
            Path.Add(Depth, 0);
            Path.Add(Depth - 0.625f, 0);
            Path.Add(Depth - 0.625f, 0.375f);
            Path.Add(Depth - 0.3125f, 0.375f);
            return Path;
        }

        /// <summary>
        /// Same inset trapezoid as PlainShelf: 0.71875 in at Height and 1.03125 in at 0.0625, on
        /// both ends.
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
