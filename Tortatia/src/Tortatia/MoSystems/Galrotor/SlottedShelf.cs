/*
 * Builds one Mesh3 from five kinds of piece: the slotted shelf surface, a slotted back stop, two
 * side plates, and folded pieces at the back top and the front edge. The mesh is rendered in a
 * single call. The end profiles match ShelfWithBack's outline, split apart so that the flat spans
 * can be slotted.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;
using Extrusion = Utils.Core3D.Extrusion;

namespace Tortatia.MoSystems.Galrotor
{
    public class SlottedShelf : Part
    {
        public override void Render(IDrawer3D drawer)
        {
            var Mesh = new Mesh3();
            RenderShelf(Mesh);
            RenderBackStop(Mesh);
            RenderSides(Mesh);
            RenderEnds(Mesh);
            Mesh.Render(drawer);
        }

        private void RenderEnds(Mesh3 mesh)
        {
            mesh.AddExtrusionSlim(GetEndPath2D().GetVertices(), Width, 0, Width, 0, 90, 0, 0);
            mesh.AddExtrusionSlim(GetBeginPath2D().GetVertices(), Width, 0, Width, 0, 90, 0, 0);
        }

        private void RenderSides(Mesh3 mesh)
        {
            mesh.AddExtrusion(GetPath2DSide().GetVertices(), 0, 0, 0, 90, 0, 0);
            mesh.AddExtrusion(GetPath2DSide().GetVertices(), 0, Width, 0, 90, 0, 0);
        }

        private void RenderBackStop(Mesh3 mesh)
        {
            // The breakpoints rise to 4.563, the same height as the back flange in GetBeginPath2D.
            mesh.AddSlottedFaces(Width, new[] {0, 3.77, 4.46, 4.563}, 0.078, 1, 0, 0, 0.75, 90, 0, 90);
        }

        private void RenderShelf(Mesh3 mesh)
        {
            // The breakpoints run from 0 to Depth, with two short bands at each end (0.59 to 1.28
            // and Depth - 1.78 to Depth - 1.09), so they adjust to any shelf depth.
            mesh.AddSlottedFaces(Width, new[] {0, 0.59, 1.28, Depth - 1.78, Depth - 1.09, Depth}, 0.078, 1, Depth, 0, 0.75,
                0, 0, 90);
        }

        /// <summary>
        /// The top flange of the back: from Height + 4.313 up to Height + 4.563, then 0.31 across
        /// to x 0, which gives the same 0.25 drop as ShelfWithBack.
        /// </summary>
        private SketchPath GetBeginPath2D()
        {
            var Path = new SketchPath();
            Path.Add(-0.31f, Height + 4.313f);
            Path.Add(-0.31f, Height + 4.563f);
            Path.Add(0, Height + 4.563f);
            return Path;
        }

        /// <summary>
        /// The front hook: down from Height at Depth, then 0.625 inward and 0.375 up, ending at
        /// Depth - 0.3125, the same as PlainShelf's front edge.
        /// </summary>
        private SketchPath GetEndPath2D()
        {
            var Path = new SketchPath();
            Path.Add(Depth, Height);
            Path.Add(Depth, 0);
            Path.Add(Depth - 0.625f, 0);
            Path.Add(Depth - 0.625f, 0.375f);
            Path.Add(Depth - 0.3125f, 0.375f);
            return Path;
        }

        /// <summary>
        /// Same inset trapezoid as the other shelves, with one copy added at 0 and one at Width.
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
