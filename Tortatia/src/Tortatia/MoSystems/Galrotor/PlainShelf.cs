/*
 * Renders a plain shelf: a thin folded profile extruded along Width, plus solid side plates placed
 * at 0 and at Width. All three pieces are turned 90 degrees.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;
using Extrusion = Utils.Core3D.Extrusion;

namespace Tortatia.MoSystems.Galrotor
{
    public class PlainShelf : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            var ShelfMesh = Extrusion.CreateSlim(GetPath2D(), Width);
            ShelfMesh.Render(G3D, 0, Width, 0, 90, 0, 0);
            // sides
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, 0, 0, 90, 0, 0);
            Extrusion.Create(GetPath2DSide()).Render(G3D, 0, Width, 0, 90, 0, 0);
        }

        /// <summary>
        /// The profile starts at an inner lip at x 0.3125, runs along the hook to the front edge,
        /// up to Height, across Depth and down. It ends in a mirrored lip at Depth - 0.3125. A
        /// 0.625 by 0.375 hook forms at each edge.
        /// </summary>
        private SketchPath GetPath2D()
        {
            var Path = new SketchPath();
            Path.Add(0.3125f, 0.375f);
            Path.Add(0.625f, 0.375f);
            Path.Add(0.625f, 0f);
            Path.Add(0, 0);
            Path.Add(0, Height);
            Path.Add(Depth, Height);
            Path.Add(Depth, 0);
            Path.Add(Depth - 0.625f, 0);
            Path.Add(Depth - 0.625f, 0.375f);
            Path.Add(Depth - 0.3125f, 0.375f);
            return Path;
        }

        /// <summary>
        /// The side plate is a trapezoid inset from both edges, 0.71875 at the Height end and
        /// 1.03125 at the bottom edge, which sits at 0.0625. It narrows toward the bottom.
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
