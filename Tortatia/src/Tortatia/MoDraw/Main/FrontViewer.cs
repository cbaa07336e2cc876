/*
 * Interactive canvas view of one system's front. Draw shows the project grid when it is enabled,
 * then asks the core system behind the SystemRef to draw its front view. ZoomFit sets the visible
 * area from the size of the current section's elevation, and the remaining overrides only swap the
 * active tool.
 */
using Foundation.Windows;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Geometry;

namespace Tortatia.MoDraw.Main
{
    public class FrontViewer : Viewer
    {
        /// <summary>
        /// Starts with MultiTool2D, while SetDefaultTool installs a plain Tool2D.
        /// </summary>
        public FrontViewer(Object2D mainObject)
        {
            MainObject = mainObject;
            SetTool(new MultiTool2D());
        }

        public override void Draw(IGraphics2D drawer)
        {
            SystemRef system = MainObject as SystemRef;
            BaseSystem base_system = SystemRef.GetCoreSystem<BaseSystem>(system);

            if (MoDrawMain.Instance.Project.ShowGrid == true)
                DrawingHelper.DrawGrid(drawer, Canvas.ViewArea);

            // The grid is drawn before these checks, so a hidden or unresolved system still leaves
            // the grid on screen.
            if (MoDrawMain.Instance.Project.IsSystemVisible(system) == false)
                return;

            if (base_system == null)
                return;

            base_system.DrawFrontView(drawer);
        }

        public override void SetAddCommentTool()
        {
            SetTool(new CommentTool2D());
        }

        public override void SetAddHorizontalDimensionTool()
        {
            SetTool(new DimensionTool2D(Dimension2D.EnumDimension.Horizontal));
        }

        public override void SetAddVerticalDimensionTool()
        {
            SetTool(new DimensionTool2D(Dimension2D.EnumDimension.Vertical));
        }

        public override void SetDefaultTool()
        {
            SetTool(new Tool2D());
        }

        public override void ZoomFit()
        {
            SystemRef system = MainObject as SystemRef;
            BaseSystem baseSystem = SystemRef.GetCoreSystem<BaseSystem>(system);

            if (baseSystem == null)
                return;

            Tortatia.Products.Shared.Section CurrentSection = baseSystem.GetElevationUtility().GetCurrentSection();
            System.Drawing.RectangleF systemRect = baseSystem.GetElevationFullSize(CurrentSection);
            System.Drawing.RectangleF RelRect = new System.Drawing.RectangleF(0, 0, systemRect.Width, systemRect.Height);

            // As in FrontPage, only the width and height are kept at origin 0,0; here IncreaseRect
            // is applied with 20.
            Canvas.ViewArea = GeometryService.IncreaseRect(RelRect, 20);
        }
    }
}
