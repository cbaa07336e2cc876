/*
 * On-screen layout view of a room. Draw applies the current room's text ratio and the layout view,
 * optionally draws the grid, draws the main object and then resets the text ratio. ZoomFit frames
 * the room rectangle, passed through IncreaseRect with 25.
 */
using Foundation.Canvas;
using Utils.Core;
using Utils.Geometry;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    public class GeneralViewer : Viewer
    {
        public GeneralViewer(Object2D MainObject)
        {
            this.MainObject = MainObject;
            SetDefaultTool();
        }

        public override void Draw(IGraphics2D G)
        {
            Item2D.TextRatio = MoDrawMain.Instance.Project.CurrentRoom.GetTextRatio();
            // The view stays set to Layout after drawing; nothing here restores the previous view.
            RoomView.Current = RoomView.View.Layout;
            if (MoDrawMain.Instance.Project.ShowGrid == true)
                DrawingHelper.DrawGrid(G, Canvas.ViewArea);

            MainObject.Draw(G);
            Item2D.TextRatio = 1;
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
            SetTool(new MultiTool2D());
        }

        public override void ZoomFit()
        {
            // Throws InvalidCastException if the main object is not a Room.
            Room r = (Room)MainObject;
            // The room rectangle is measured while the layout view is active, and the previous
            // view is restored afterwards.
            MoDrawMain.Instance.BeginRoom(RoomView.View.Layout);
            Canvas.ViewArea = GeometryService.IncreaseRect(r.GetRectangle(), 25);
            MoDrawMain.Instance.EndRoom();
        }
    }
}
