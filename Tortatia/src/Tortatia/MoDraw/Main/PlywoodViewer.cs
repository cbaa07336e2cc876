/*
 * Viewer for a room's plywood view. It draws the room with an optional grid and a legend to the
 * right of the room, offers comment and dimension tools, and fits the view to the room.
 */
namespace Tortatia.MoDraw.Main;

using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Geometry;

public class PlywoodViewer : Viewer
{
    public PlywoodViewer(Object2D MainObject)
    {
        this.MainObject = MainObject;
        // MainObject must be a Room, because Draw and ZoomFit cast it.
        SetDefaultTool();
    }

    public override void Draw(IGraphics2D G)
    {
        // Drawing is bracketed by BeginRoom and EndRoom with the plywood view.
        MoDrawMain.Instance.BeginRoom(RoomView.View.Plywood);
        var rect = ((Room)MainObject).GetRectangle();
        if (MoDrawMain.Instance.Project.ShowGrid)
            DrawingHelper.DrawGrid(G, Canvas.ViewArea);
        // The legend is cleared before the room is drawn, then drawn 25 units right of the room's
        // right edge at the room's bottom.
        Legend.Instance.Clear();
        MainObject.Draw(G);
        Legend.Instance.Draw(G, rect.X + rect.Width + 25, rect.Y + rect.Height);
        MoDrawMain.Instance.EndRoom();
    }

    public override void SetAddCommentTool()
    {
        base.SetTool(new CommentTool2D());
    }

    public override void SetAddHorizontalDimensionTool()
    {
        base.SetTool(new DimensionTool2D(Dimension2D.EnumDimension.Horizontal));
    }

    public override void SetAddVerticalDimensionTool()
    {
        base.SetTool(new DimensionTool2D(Dimension2D.EnumDimension.Vertical));
    }

    public override void SetDefaultTool()
    {
        base.SetTool(new MultiTool2D());
    }

    public override void ZoomFit()
    {
        var room = (Room)MainObject;
        MoDrawMain.Instance.BeginRoom(RoomView.View.Plywood);
        // The room rectangle is read inside the plywood BeginRoom/EndRoom bracket and grown by 25.
        // When the legend is visible it is widened by 100 more to leave space for it.
        var rect = GeometryService.IncreaseRect(room.GetRectangle(), 25);
        MoDrawMain.Instance.EndRoom();
        if (Legend.Instance.IsVisible())
            rect.Width += 100;
        Canvas.ViewArea = rect;
        Canvas.Redraw();
    }
}
