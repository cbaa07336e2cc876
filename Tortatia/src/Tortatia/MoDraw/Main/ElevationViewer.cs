/*
 * Canvas viewer for elevations. It draws only when its main object is an ElevationSystemRefGroup,
 * and its tool setters install the elevation tools, with ElevationTool2D as the default from
 * construction onward. ZoomFit fits the view to the core system's elevation size in its current
 * context.
 */
using System.Drawing;
using Foundation.Canvas;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    public class ElevationViewer : Viewer
    {
        private readonly IElevationViewModel ElevationViewModel;

        public ElevationViewer(IElevationViewModel elevationViewModel)
        {
            ElevationViewModel = elevationViewModel;
            // Runs after ElevationViewModel is assigned, because ElevationTool2D is built from it.
            SetDefaultTool();
        }

        public override void Draw(IGraphics2D G)
        {
            var elevationSystemRefGroup = GetElevationSystemRefGroup();
            // Any other main object, or none, leaves this method drawing nothing.
            if (elevationSystemRefGroup == null)
            {
                return;
            }

            elevationSystemRefGroup.Draw(G);
        }

        public override void SetAddCommentTool()
        {
            SetTool(new ElevationCommentTool2D());
        }

        public override void SetAddHorizontalDimensionTool()
        {
            SetTool(new ElevationDimensionTool2D(Dimension2D.EnumDimension.Horizontal));
        }

        public override void SetAddVerticalDimensionTool()
        {
            SetTool(new ElevationDimensionTool2D(Dimension2D.EnumDimension.Vertical));
        }

        public override void SetDefaultTool()
        {
            SetTool(new ElevationTool2D(ElevationViewModel));
        }

        public override void ZoomFit()
        {
            var coreSystem = SystemRef.GetCoreSystem<CoreSystem>(GetSystemRef());
            if (coreSystem == null)
            {
                return;
            }

            var rect = coreSystem.GetElevationSize(coreSystem.GetElevationUtility().CurrentContext);
            // The margin depends on the width: a width of 12 is grown by 1, and a width of 300 by
            // 20.
            var limit = rect.Width < 20 ? 1 : 20;
            // Checked after the size is computed; without a canvas, the view area is left
            // unchanged.
            if (Canvas == null)
            {
                return;
            }

            Canvas.ViewArea =
                Utils.Geometry.GeometryService.IncreaseRect(
                    new RectangleF(rect.X, rect.Y, rect.Width, rect.Height),
                    limit);
        }

        private ElevationSystemRefGroup GetElevationSystemRefGroup()
        {
            return MainObject as ElevationSystemRefGroup;
        }

        private SystemRef GetSystemRef()
        {
            if (GetElevationSystemRefGroup() != null)
            {
                return GetElevationSystemRefGroup().GetSystemRef();
            }

            return null;
        }
    }
}
