/*
 * Builds one Mesh3 for a display with a slotted back and slotted shelf, a fold at the top of the
 * back and a lip at the front of the shelf, and two side plates. Its depth and height are fixed.
 * The folds and slotted spans follow the same outline that UniversalDisplay extrudes as a single
 * profile.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    public class SlottedUniversalDisplay : Part
    {
        public override void Render(IDrawer3D drawer)
        {
            var Mesh = new Mesh3();
            RenderBack(Mesh);
            RenderShelf(Mesh);
            RenderFolds(Mesh);
            RenderSides(Mesh);
            Mesh.Render(drawer);
        }

        /// <summary>
        /// Only Width is taken from the caller. Depth is always 5.548 and height always 8.048, and
        /// the fold paths depend on these values.
        /// </summary>
        public override void SetSize(float width, float depth, float height)
        {
            base.SetSize(width, 5.548f, 8.048f);
        }

        private void RenderSides(Mesh3 mesh)
        {
            mesh.AddExtrusion(GetPath2DSide().GetVertices(), 0, 0, 0, 90, 0, 0);
            mesh.AddExtrusion(GetPath2DSide().GetVertices(), 0, Width, 0, 90, 0, 0);
        }

        private void RenderShelf(Mesh3 mesh)
        {
            // The breakpoints end at 5.5, just short of the 5.548 depth, leaving room for the lip
            // fold.
            mesh.AddSlottedFaces(Width, new[] {0, 3.88, 4.57, 5.5},
                0.078, 1, 0, Width, 0, 0, 0, -90);
        }

        private void RenderBack(Mesh3 mesh)
        {
            // The breakpoints end at 8.04, just under the 8.048 height where the back fold starts.
            mesh.AddSlottedFaces(Width, new[] {0, 1.46, 2.15, 6.81, 7.5, 8.04},
                0.078, 1, 0, Width, Height, -90, 0, -90);
        }

        private void RenderFolds(Mesh3 mesh)
        {
            mesh.AddExtrusionSlim(GetPath2DBackFold().GetVertices(), Width, 0, Width, 0, 90, 0, 0);
            mesh.AddExtrusionSlim(GetPath2DLipFold().GetVertices(), Width, 0, Width, 0, 90, 0, 0);
        }

        /// <summary>
        /// From x 0 at Height the fold runs out to -0.75, down 0.531 and back in to -0.344, ending
        /// 0.281 below Height.
        /// </summary>
        private SketchPath GetPath2DBackFold()
        {
            var Path = new SketchPath();
            Path.Add(-0.344f, Height - 0.281f);
            Path.Add(-0.344f, Height - 0.531f);
            Path.Add(-0.75f, Height - 0.531f);
            Path.Add(-0.75f, Height);
            Path.Add(0, Height);
            return Path;
        }

        /// <summary>
        /// Mirrors the back fold at the shelf's front edge: down 0.75 below 0 at Depth, in 0.531,
        /// then up to -0.344, ending at Depth - 0.281.
        /// </summary>
        private SketchPath GetPath2DLipFold()
        {
            var Path = new SketchPath();
            Path.Add(Depth, 0);
            Path.Add(Depth, -0.75f);
            Path.Add(Depth - 0.531f, -0.75f);
            Path.Add(Depth - 0.531f, -0.344f);
            Path.Add(Depth - 0.281f, -0.344f);
            return Path;
        }

        /// <summary>
        /// Static and built from fixed coordinates, so the side plates ignore the part size: a 0.69
        /// deep plate between 0.42 and 7.46.
        /// </summary>
        private static SketchPath GetPath2DSide()
        {
            var Path = new SketchPath();
            Path.Add(0, 0.42f);
            Path.Add(-0.69f, 0.53f);
            Path.Add(-0.69f, 7.35f);
            Path.Add(0, 7.46f);
            return Path;
        }
    }
}
