/*
 * Shows a room's rails view on the canvas: Draw and ZoomFit both wrap their work in
 * BeginRoom/EndRoom on the shared main instance with the Rails view, so room geometry is read in
 * that view. The tool setters swap the active canvas tool, and the constructor starts with the
 * multi tool.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    public class RailViewer : Viewer
    {
        public RailViewer(Object2D MainObject)
        {
            this.MainObject = MainObject;
            SetDefaultTool();
        }

        public override void Draw(Foundation.Canvas.IGraphics2D G)
        {
            MoDrawMain.Instance.BeginRoom(RoomView.View.Rails);
            if (MoDrawMain.Instance.Project.ShowGrid)
            {
                DrawingHelper.DrawGrid(G, Canvas.ViewArea);
            }

            MainObject.Draw(G);
            MoDrawMain.Instance.EndRoom();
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
            SetTool(new Foundation.Canvas.MultiTool2D());
        }

        public override void ZoomFit()
        {
            // The cast throws if MainObject is not a Room, so zoom-to-fit needs a viewer built
            // around a room.
            var room = (Room) MainObject;
            MoDrawMain.Instance.BeginRoom(RoomView.View.Rails);
            // The room rectangle is read inside the Rails bracket and widened by 25 before it
            // becomes the view area.
            Canvas.ViewArea = Utils.Geometry.GeometryService.IncreaseRect(room.GetRectangle(), 25);
            MoDrawMain.Instance.EndRoom();
            // Redraw comes after EndRoom because Draw opens its own Rails bracket.
            Canvas.Redraw();
        }
    }
}
