/*
 * A canvas viewer for one room object. Draw renders an optional grid and the room between
 * BeginRoom and EndRoom. RoomEditorTool2D is the default tool, and the comment and dimension tool
 * requests map to the shared 2D tools. ZoomFit frames the room's rectangle.
 */
using Foundation.Canvas;
using System.Drawing;
using Utils.Geometry;

namespace Tortatia.MoDraw.Main
{
    public class RoomViewer : Viewer
    {
        /// <summary>
        /// MainObject is assigned before SetDefaultTool, so the tool is installed on a viewer that
        /// already holds its object.
        /// </summary>
        public RoomViewer(Object2D MainObject)
        {
            this.MainObject = MainObject;
            SetDefaultTool();
        }

        public override void Draw(IGraphics2D G)
        {
            MoDrawMain.Instance.BeginRoom(Tortatia.Products.Shared.RoomView.View.Room);
            if (MoDrawMain.Instance.Project.ShowGrid == true)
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
            SetTool(new RoomEditorTool2D());
        }

        /// <summary>
        /// MainObject is cast to Room, so this only works when the viewer was built with a Room.
        /// </summary>
        public override void ZoomFit()
        {
            Room Room = (Room)MainObject;

            MoDrawMain.Instance.BeginRoom(Tortatia.Products.Shared.RoomView.View.Room);

            RectangleF r = Room.GetRectangle();

            // A room with no extent falls back to a 400 by 200 frame at the origin, the same size
            // as the Rectangle template. Either rectangle is then grown by 10 through IncreaseRect
            // before it becomes the view area.
            if (r.IsEmpty)
            {
                r = new RectangleF(0, 0, 400, 200);
            }

            Canvas.ViewArea = GeometryService.IncreaseRect(r, 10);

            MoDrawMain.Instance.EndRoom();
            Canvas.Redraw();
        }
    }
}
