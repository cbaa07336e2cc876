using System;
using System.Linq;
using System.Windows.Forms;
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoDraw.Menus;
using Xunit;
using Size = System.Drawing.Size;

namespace Tests.Menus;

/// <summary>
/// Menu commands run as the user runs them, signed in against the MoClient stand-in, with a new
/// project's room on the canvas; each dialog a command opens is answered by a timer, as the user
/// answers it.
/// </summary>
public class MenuCommandTests : IDisposable
{
    static MenuCommandTests() => ProgramStart.Initialize();

    private readonly Canvas2D Canvas = new Canvas2D { Size = new Size(640, 400) };

    private readonly StandIn Server = new StandIn();

    private static Project Project => MoDrawMain.Instance.Project;

    public MenuCommandTests()
    {
        StandIn.SignIn(StandIn.AddUser("demo"));
        MoDrawMain.Instance.NewProject();
        CanvasEnvironment.Canvas = Canvas;
    }

    public void Dispose() => Server.Dispose();

    /// <summary>
    /// Answers the first dialog of type T that opens with the given result, once fill has set its
    /// fields.
    /// </summary>
    private static System.Windows.Forms.Timer Answer<T>(DialogResult result, Action<T> fill = null) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, args) =>
        {
            var form = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
            if (form == null) return;
            timer.Stop();
            fill?.Invoke(form);
            form.DialogResult = result;
        };
        timer.Start();
        return timer;
    }

    /// <summary>
    /// Object -> Move to Room: the selected column goes from the second room to the room confirmed
    /// in the dialog, the first; the project's rooms are unnamed, as a new project's are (without
    /// its label, "#1", the dialog never showed under Mono).
    /// </summary>
    [Fact]
    public void MoveToRoomMovesTheSelectedObjectToTheConfirmedRoom()
    {
        var first = Project.CurrentRoom;
        var second = new Room();
        Project.Rooms.Add(second);
        Project.CurrentRoom = second;
        Canvas.SetViewer(new RoomViewer(second));
        var column = new Column { X = 50, Y = 50 };
        MoDrawMain.Instance.AddObject(column);
        second.SelectObject(column);

        using (Answer<RoomSelectionForm>(DialogResult.OK))
        {
            new ObjectMoveToRoomCommand().Run();
        }

        Assert.Contains(column, first.Columns);
        Assert.DoesNotContain(column, second.Columns);
    }

    /// <summary>
    /// Object -> New -> Wall in the room view of a read-only project is disabled, as the other
    /// new-object entries are.
    /// </summary>
    [Fact]
    public void NewWallIsDisabledInTheRoomViewOfAReadOnlyProject()
    {
        var form = new MoDrawForm();
        MoDrawMain.Instance.FormMain = form;
        try
        {
            // The room page, first of the view's tabs, registered as the form's Load registers it.
            form.moDrawView.ViewPages.Add(MoDrawViewEnum.Room, form.moDrawView.Controls.OfType<TabControl>().Single().TabPages[0]);
            form.SetView(MoDrawViewEnum.Room);
            Project.AddReason("read-only");
            ObjectNewWallCommand.Instance.UpdateUI();
            Assert.False(ObjectNewWallCommand.Instance.GetToolStripItem().Enabled);
        }
        finally
        {
            MoDrawMain.Instance.FormMain = null;
            form.Dispose();
        }
    }

    /// <summary>
    /// Object -> Rotation -> Edit: the angle typed in the dialog turns the selected column and Edit
    /// -> Undo turns it back, as the other rotation entries do; a locked column is not turned.
    /// </summary>
    [Fact]
    public void EditedRotationIsUndoneAndLeavesALockedObject()
    {
        Canvas.SetViewer(new RoomViewer(Project.CurrentRoom));
        var column = new Column { X = 50, Y = 50 };
        MoDrawMain.Instance.AddObject(column);
        Project.CurrentRoom.SelectObject(column);
        void Edit()
        {
            using (Answer<EditAngleForm>(DialogResult.OK, form => form.udAngle.DoubleValue = 45))
                new ObjectRotationEditCommand().Run();
        }

        Edit();
        Assert.Equal(45, column.Angle);
        global::Utils.Core.UndoRedoService.Instance.Undo();
        Assert.Equal(0, column.Angle);
        column.IsLocked = true;
        Edit();
        Assert.Equal(0, column.Angle);
    }

    /// <summary>
    /// File -> Open and File -> Import Room while another dealer's project is open: with the list
    /// of one's own projects cancelled, or a room of one of them imported, the other dealer is the
    /// active user again, the one the open project is saved for.
    /// </summary>
    [Fact]
    public void OpenAndImportRoomGiveTheOpenProjectBackToItsDealer()
    {
        Project.Market = "OTH";
        Assert.True(MoDrawMain.Instance.SaveProject());
        var dealer = StandIn.AddUser("dealer");
        MoDrawMain.Instance.SetOtherUser(dealer);

        using (Answer<ProjectListForm>(DialogResult.Cancel))
            new FileOpenCommand().Run();
        Assert.Equal(dealer, MoDrawMain.Instance.GetCurrentUser());
        using (Answer<ProjectListForm>(DialogResult.Cancel))
            new FileImportRoomCommand().Run();
        Assert.Equal(dealer, MoDrawMain.Instance.GetCurrentUser());
        using (Answer<ProjectListForm>(DialogResult.OK, ChooseFirstLine))
        using (Answer<RoomListForm>(DialogResult.OK, ChooseFirstLine))
            new FileImportRoomCommand().Run();
        Assert.Equal(dealer, MoDrawMain.Instance.GetCurrentUser());

        static void ChooseFirstLine(Form form) => form.Controls.OfType<ListView>().Single().Items[0].Selected = true;
    }

    /// <summary>
    /// Tools -> Split Rooms: each room answered Yes is saved as its own project, holding that
    /// room's walls and systems and no other room; the open project keeps both rooms.
    /// </summary>
    [Fact]
    public void SplitRoomsSavesEachConfirmedRoomAsItsOwnProject()
    {
        Project.Market = "OTH";
        var second = new Room();
        second.AddWall(120, 0);
        Project.Rooms.Add(second);
        Project.AddSystem(new SystemRef(SystemTemplate.CreateTBase()));
        var walls = Project.Rooms.Select(x => x.Walls.Count).ToArray();

        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, args) =>
        {
            foreach (var question in Application.OpenForms.OfType<Form>().Where(x => x.Visible && x.Text == "Export").ToList())
                question.DialogResult = DialogResult.Yes;
        };
        using (timer)
        {
            timer.Start();
            new ToolSplitRoomsCommand().Run();
        }

        Assert.Equal(2, Project.Rooms.Count);
        var names = new[] { $"{Project.Name} - Room #1", $"{Project.Name} - Room #2" };
        Assert.Equal(names, MoClientProxy.Instance.GetProjects().Select(x => x.Project).OrderBy(x => x));
        for (var i = 0; i < 2; i++)
        {
            var split = MoDrawMain.Instance.OpenProject(names[i]);
            var room = Assert.Single(split.Rooms);
            Assert.Equal(walls[i], room.Walls.Count);
            Assert.Equal(1 - i, room.Systems.Count);
        }
    }
}
