using System;
using System.Drawing;
using System.Windows.Forms;
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoDraw.Menus;
using Utils.Core;
using Utils.Core3D;
using Xunit;
using Size = System.Drawing.Size;

namespace Tests.Draw;

/// <summary>
/// A room drawn as the room page does it, signed in against the MoClient stand-in: a new project's
/// room on a canvas with its RoomViewer, objects added through MoDrawMain.AddObject as the New
/// commands do once their dialog is confirmed, the canvas tools driven by mouse events, the undo
/// service of the Edit menu.
/// </summary>
public class DrawRoomTests : IDisposable
{
    static DrawRoomTests() => ProgramStart.Initialize();

    private readonly Canvas2D Canvas = new Canvas2D { Size = new Size(640, 400) };

    private static Room Room => MoDrawMain.Instance.Project.CurrentRoom;

    private readonly StandIn Server = new StandIn();

    public DrawRoomTests()
    {
        StandIn.SignIn(StandIn.AddUser("demo"));

        // The rectangular room of a new project, shown on the room canvas.
        MoDrawMain.Instance.NewProject();
        Canvas.SetViewer(new RoomViewer(Room));
        CanvasEnvironment.Canvas = Canvas;
    }

    public void Dispose() => Server.Dispose();

    private void Click(float x, float y)
    {
        Canvas.Viewer.Tool.MouseMove(x, y, MouseButtons.None);
        Canvas.Viewer.Tool.MouseDown(x, y, MouseButtons.Left);
    }

    private void DrawDimension(float x1, float x2)
    {
        Canvas.Viewer.SetAddHorizontalDimensionTool();
        Click(x1, 0);
        Click(x2, 0);
        Click((x1 + x2) / 2, -30);
    }

    /// <summary>
    /// The room view painted through GDI as the canvas paints it, the origin 20 pixels in.
    /// </summary>
    private Bitmap Paint()
    {
        var bitmap = new Bitmap(480, 280);
        using var graphics = Graphics.FromImage(bitmap);
        graphics.Clear(Color.White);
        var drawer = new GdiGraphics2D(graphics, Color.White);
        var origin = new Matrix3x3();
        origin.Translate(20, 20);
        drawer.MultipleMatrix(origin);
        drawer.SetOriginMatrix();
        Canvas.Viewer.Draw(drawer);
        return bitmap;
    }

    private static bool Inked(Bitmap bitmap, float x, float y)
    {
        for (int dx = -1; dx <= 1; dx++)
            for (int dy = -1; dy <= 1; dy++)
                if (bitmap.GetPixel((int)x + 20 + dx, (int)y + 20 + dy).R < 160) return true;
        return false;
    }

    [Fact]
    public void UserDrawsARoomFromATemplateWithItsObjectsMovesAndUndoes()
    {
        var door = new Door { X = 150, Y = 195 };
        MoDrawMain.Instance.AddObject(door);
        var column = new Column { X = 50, Y = 50 };
        MoDrawMain.Instance.AddObject(column);
        MoDrawMain.Instance.AddObject(new Window { X = 300, Y = 5 });
        MoDrawMain.Instance.AddObject(new Furniture { X = 250, Y = 100 });
        DrawDimension(0, 400);
        Paint();

        // The door went onto the nearest wall, the top one, turned as that wall runs.
        Assert.Same(Room.Walls[2], door.OnWall);
        Assert.Equal(200f, door.Y, 3);
        Assert.Equal(180f, door.Angle, 3);
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Room.Windows.Count, Room.Columns.Count, Room.Furnitures.Count, Room.Dimensions.Count });
        Assert.Equal(400f, Room.Dimensions[0].GetDimension());

        // The column is picked and dragged with the default tool; the view is painted anew.
        Canvas.Viewer.Tool.MouseDown(75, 75, MouseButtons.Left);
        Canvas.Viewer.Tool.MouseMove(95, 85, MouseButtons.Left);
        Canvas.Viewer.Tool.MouseUp(95, 85, MouseButtons.Left);
        Assert.Same(column, MoDrawMain.Instance.GetSelectedObject());
        Assert.Equal(new PointF(70, 60), new PointF(column.X, column.Y));
        Assert.True(Inked(Paint(), 120, 85));

        ObjectRotationCommand.Rotate(90);
        Assert.Equal(90f, column.Angle, 3);

        // Undo takes back the rotation, the move and the dimension; redo brings the dimension back.
        UndoRedoService.Instance.Undo();
        UndoRedoService.Instance.Undo();
        UndoRedoService.Instance.Undo();
        Assert.Equal(new PointF(50, 50), new PointF(column.X, column.Y));
        Assert.Equal(0f, column.Angle, 3);
        Assert.Empty(Room.Dimensions);
        Assert.False(Inked(Paint(), 120, 85));
        UndoRedoService.Instance.Redo();
        Assert.Single(Room.Dimensions);
    }

    [Fact]
    public void RedoAfterANewStepDoesNotBringBackWhatWasUndone()
    {
        MoDrawMain.Instance.AddObject(new Column());
        UndoRedoService.Instance.Undo();
        MoDrawMain.Instance.AddObject(new Window());
        UndoRedoService.Instance.Redo();

        Assert.Empty(Room.Columns);
    }

    [Fact]
    public void RedoAfterATabChangeStillBringsBackWhatWasUndone()
    {
        MoDrawMain.Instance.AddObject(new Column());
        UndoRedoService.Instance.Undo();
        ViewChangeUndoAction.Do(MoDrawViewEnum.Layout, null);
        UndoRedoService.Instance.Redo();

        Assert.Single(Room.Columns);
    }

    /// <summary>
    /// The properties of an object are edited as ObjectPropertiesCommand does it (a confirmed
    /// dialog) and undone: the undo rebinds the project, and a dimension drawn since the last save
    /// stays on the walls it measures.
    /// </summary>
    [Fact]
    public void UndoOfAnEditedObjectKeepsTheDimensionsDrawnSinceTheLastSave()
    {
        var column = new Column();
        MoDrawMain.Instance.AddObject(column);
        DrawDimension(0, 400);

        EditObjectUndoAction.Do(column, () => { column.Width = 80; return true; });
        UndoRedoService.Instance.Undo();

        Assert.Equal(50f, column.Width);
        Assert.Same(Room.Walls[1], Room.Dimensions[0].PtB.Object2D);
        Assert.Equal(400f, Room.Dimensions[0].GetDimension());
    }

    /// <summary>
    /// A wall started left of and below the origin, with snapping on, starts on the nearest grid
    /// line, as it does on the positive side.
    /// </summary>
    [Fact]
    public void AWallStartedLeftOfTheOriginStartsOnTheNearestGridLine()
    {
        CanvasEnvironment.SnapActive = true;
        try
        {
            RoomEditorTool2D.BeginAddingMode();
            Click(-103, -58);
            var wall = Room.Walls.Last;
            RoomEditorTool2D.EndAddingMode();

            Assert.Equal(new PointF(-100, -60), new PointF(wall.X, wall.Y));
        }
        finally
        {
            CanvasEnvironment.SnapActive = false;
        }
    }

    /// <summary>
    /// The plan shows a furniture mesh from the top: its footprint is the mesh's x and y extents,
    /// not its height.
    /// </summary>
    [Fact]
    public void FurnitureTakesTheFootprintOfItsMeshSeenFromTheTop()
    {
        var face = new Face();
        face.AddVertex(0, 0, 0);
        face.AddVertex(20, 0, 0);
        face.AddVertex(20, 30, 60);
        face.AddVertex(0, 30, 60);
        var mesh = new Mesh();
        mesh.AddFace(face);
        var description = new FurnitureDescription("Box", null, mesh);
        Furnitures.Instance.Items.Add(description);
        try
        {
            var furniture = new Furniture { FurnitureID = Furnitures.Instance.Items.IndexOf(description) };
            MoDrawMain.Instance.AddObject(furniture);
            Paint();

            Assert.Equal(new SizeF(20, 30), new SizeF(furniture.Width, furniture.Height));
        }
        finally
        {
            Furnitures.Instance.Items.Remove(description);
        }
    }

    /// <summary>
    /// A window's width dimension shows in the Plywood view, a door's in the Room view; each is
    /// drawn when its view is shown after the other one.
    /// </summary>
    [Fact]
    public void DoorAndWindowDimensionsAreDrawnWhenTheirViewIsShownAgain()
    {
        MoDrawMain.Instance.AddObject(new Window { X = 300, Y = 5 });
        MoDrawMain.Instance.AddObject(new Door { X = 150, Y = 195 });
        Paint();
        var room = Paint();
        Canvas.SetViewer(new PlywoodViewer(Room));

        // The window's 36" dimension line, 14 in front of the wall.
        Assert.True(Inked(Paint(), 330, -14));
        Canvas.SetViewer(new RoomViewer(Room));
        var doorArea = new System.Drawing.Rectangle(150, 170, 100, 90);
        var again = Paint();
        for (int x = doorArea.Left; x < doorArea.Right; x++)
            for (int y = doorArea.Top; y < doorArea.Bottom; y++)
                Assert.Equal(room.GetPixel(x, y), again.GetPixel(x, y));
    }
}
