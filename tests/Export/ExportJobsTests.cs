using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using Foundation.Canvas;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoDraw.Menus;
using Tortatia.Products.Shared;
using Xunit;
using Matrix3x3 = Utils.Core.Matrix3x3;
using Rectangle = System.Drawing.Rectangle;

namespace Tests.Export;

/// <summary>
/// The export and print jobs on a project as the program makes it (a rectangle room from the room
/// templates, a mobile system placed in it), each through the code under its command's dialog.
/// </summary>
public class ExportJobsTests : IDisposable
{
    static ExportJobsTests() => ProgramStart.Initialize();

    private readonly string Folder = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
    private readonly Project Project = new Project { Name = "Export 1" };
    private StandIn Server;
    private readonly Tortatia.MoMoney.IMoMoneyProvider Provider = Tortatia.MoMoney.MoMoneyProvider.Instance;

    public ExportJobsTests()
    {
        Foundation.Platform.Factory.Initialize(new Foundation.Platform.Windows.Factory());
        Directory.CreateDirectory(Folder);
        // The commands that write to the desktop find it here (Mono reads the desktop from this).
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Folder);
        MoDrawMain.Instance.Project = Project;
        RoomTemplate.CreateRoom(RoomTemplate.Rectangle);
        Project.AddSystem(new SystemRef(SystemTemplate.CreateTelletraMechanicalBase()));
    }

    public void Dispose()
    {
        Server?.Dispose();
        Tortatia.MoMoney.MoMoneyProvider.Instance = Provider;
    }

    // The quote asks the MoClient server for the discounts: a signed-in user on the stand-in.
    private void SignIn()
    {
        Server = new StandIn();
        StandIn.SignIn(StandIn.AddUser("demo"));
    }

    // The pages that the pages dialog ticks by default: the room's plan and the system's elevations.
    private void SelectDefaultPages()
    {
        var form = new SelectPagesForm();
        form.Initialize();
        var pages = MoDrawMain.Instance.Output.Pages.Pages;
        pages.Clear();
        foreach (var node in form.tvViews.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany(Flatten))
            if (node.Checked && node.Tag is GenericPage page)
                pages.Add(page);
    }

    private static System.Collections.Generic.IEnumerable<System.Windows.Forms.TreeNode> Flatten(System.Windows.Forms.TreeNode node) =>
        new[] { node }.Concat(node.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany(Flatten));

    [Fact]
    public void RoomExportedAsSvg_ViewFramesTheRoomWithAMargin()
    {
        new FileExportSvgCommand().Run();

        var svg = File.ReadAllText(Path.Combine(Folder, "test.svg"));
        var box = svg.Split('"')[3].Split(' ').Select(float.Parse).ToArray();
        // walls 4 thick around 400 x 200, and 10 more on each side
        Assert.True(box[0] <= -14 && box[2] >= 428 && box[3] >= 228, svg.Substring(0, 200));
        Assert.Contains("<path", svg);
    }

    [Fact]
    public void PlanExportedAsDxf_HoldsTheWallsForTheReaderToImport()
    {
        var path = Path.Combine(Folder, "plan.dxf");
        var graphics = new DXFGraphics2D();
        var page = new GeneralPage(Project.CurrentRoom);
        graphics.NewDocument();
        page.Print(graphics, new Matrix3x3(), Rectangle.Empty, false, false);
        Assert.True(graphics.Save(path));

        var reader = Foundation.Platform.Factory.CreateAutodeskReader();
        reader.Load(path);
        reader.SelectedLayers.AddRange(reader.Layers);
        var drawer = new Foundation.Drawing.Block2DDrawer();
        reader.Draw(drawer);
        var lines = drawer.Block.Elements.Where(e => e.eElement == Foundation.Canvas.Element2D.EnumElement.ELEMENT_LINE).ToList();
        // the outer face of the right wall, and the piece that closes the walls' outline at its corner
        Assert.Contains(lines, l => l.X == 404 && l.X2 == 404 && l.Y == 0 && l.Y2 == 200);
        Assert.Contains(lines, l => l.X == 404 && l.X2 == 404 && Math.Min(l.Y, l.Y2) == -4 && Math.Max(l.Y, l.Y2) == 0);
    }

    [Fact]
    public void PagesExportedAsImages_OnePicturePerSelectedPage()
    {
        SelectDefaultPages();

        MoDrawMain.Instance.Output.ExportJPEG.Export(Folder);

        var files = Directory.GetFiles(Folder, "*.jpg").Select(Path.GetFileName).OrderBy(x => x).ToList();
        Assert.Equal(3, files.Count);
        Assert.Contains("Export 1 - General #1.jpg", files);
        // a JPEG file starts with the marker FF D8
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(Path.Combine(Folder, "Export 1 - General #1.jpg")).Take(2));
        using (var image = new Bitmap(Path.Combine(Folder, "Export 1 - General #1.jpg")))
        {
            Assert.Equal(ExportJPEG.DefaultSize, image.Size);
            // the page is printed inside a 5 pixel margin, the margin stays white
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(2, 2).ToArgb());
        }
    }

    [Fact]
    public void RoomExportedAsMetafile_LandsInTheChosenFolder()
    {
        var metafile = new MetaFileGraphics2D(Path.Combine(Folder, "Layout - Room #1"));
        Project.CurrentRoom.Draw(metafile);
        metafile.Close();

        Assert.Equal(new[] { "Layout - Room #1.wmf" }, Directory.GetFiles(Folder, "*.wmf").Select(Path.GetFileName));
    }

    [Fact]
    public void RoomExportedIn3D_FloorWallsAndSystemsOnTheirLayers()
    {
        var path = Path.Combine(Folder, "Room.dwg");
        var room = Project.CurrentRoom;

        Foundation.Platform.Factory.SaveAutodesk(path, drawer => room.Render(drawer));

        var layers = File.ReadLines(path).Zip(File.ReadLines(path).Skip(1), (code, value) => (code, value))
            .Zip(File.ReadLines(path).Skip(2), (pair, next) => (pair.code, pair.value, next))
            .Where(x => x.code == "3DFACE" && x.value == "8").Select(x => x.next).Distinct().ToList();
        // "0": the crank handles' block, drawn where the systems insert it.
        Assert.Equal(new[] { "Floor", "Walls", "Systems", "0" }, layers);
    }

    [Fact]
    public void BomExportedAsTextLinesPerSystem()
    {
        SignIn();
        var command = new ToolDevCommand().GetCommands().First(c => c.GetToolStripItem().Text.StartsWith("Export BOM"));

        command.Run();

        var lines = File.ReadAllLines(Path.Combine(Folder, "Output", "Export 1.txt"));
        Assert.NotEmpty(lines);
        Assert.All(lines, line => Assert.StartsWith("#A\t", line));
        Assert.Contains(lines, line => int.Parse(line.Split('\t')[1]) > 0);
    }

    [Fact]
    public void ProjectExportedAsHtml_LinksTheDrawingsOfEachRoom()
    {
        SignIn();

        ExportHtmlProject.Export(Project, Folder);

        var html = File.ReadAllText(Path.Combine(Folder, "Export 1.html"));
        foreach (var drawing in new[] { "Export 1-Room1-Layout.svg", "Export 1-Room1-Plywood.svg" })
        {
            Assert.Contains("data=\"" + drawing + "\"", html);
            Assert.StartsWith("<svg", File.ReadAllText(Path.Combine(Folder, drawing)));
        }
    }

    // The plywood drawing exported while the room view is shown: its legend stands by the plywood
    // view's room, not by a dimension that only the room view shows, far to the right.
    [Fact]
    public void PlywoodExportedAsSvg_PlacesTheLegendByThePlywoodRoom()
    {
        var dimension = new Dimension2D { ViewID = (int)RoomView.View.Room };
        dimension.PtA.Create(0, 0);
        dimension.PtB.Create(2000, 0);
        dimension.PtText.Create(1000, -30);
        Project.CurrentRoom.Dimensions.Add(dimension);
        RoomView.Current = RoomView.View.Room;

        ExportHtmlProject.ExportPlywood(Project.CurrentRoom, Path.Combine(Folder, "plywood.svg"));

        Assert.True(Legend.Instance.IsVisible());
        var box = File.ReadAllText(Path.Combine(Folder, "plywood.svg")).Split('"')[3].Split(' ').Select(float.Parse).ToArray();
        Assert.True(box[0] + box[2] < 1000, string.Join(" ", box));
    }

    // Printing the elevation pages of a context other than the one on screen leaves the screen on its own.
    [Fact]
    public void PrintingTheElevationPagesOfAnotherContextKeepsTheContextShown()
    {
        var systemRef = Project.CurrentRoom.Systems.First();
        var utility = systemRef.GetCoreSystem<BaseSystem>().GetElevationUtility();
        var shown = utility.Contexts.First();
        utility.CurrentContext = shown;
        using var bitmap = new Bitmap(1100, 850);
        var graphics = new GdiGraphics2D(Graphics.FromImage(bitmap), Color.White) { IsPrinter = true };

        new ElevationPage(systemRef, utility.Contexts.Last()).Print(graphics, new Matrix3x3(), new Rectangle(50, 50, 1000, 750));
        Assert.Same(shown, utility.CurrentContext);
        new IsoPage(systemRef, utility.Contexts.Last()).Print(graphics, new Matrix3x3(), new Rectangle(50, 50, 1000, 750));
        Assert.Same(shown, utility.CurrentContext);
    }

    [Fact]
    public void PrintRunsThroughTheSelectedPagesThenEnds()
    {
        SelectDefaultPages();
        var document = MoDrawMain.Instance.Output.Printer.MoDrawPrintDocument;
        var bitmap = new Bitmap(1100, 850);
        var raise = (string name, EventArgs args) =>
            typeof(PrintDocument).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { args });

        raise("OnBeginPrint", new PrintEventArgs());
        var more = Enumerable.Range(0, 3).Select(_ =>
        {
            var page = new PrintPageEventArgs(Graphics.FromImage(bitmap), new Rectangle(50, 50, 1000, 750), new Rectangle(0, 0, 1100, 850), new PageSettings());
            raise("OnPrintPage", page);
            return page.HasMorePages;
        }).ToList();

        Assert.Equal(new[] { true, true, false }, more);
        Assert.NotEqual(0, bitmap.GetPixel(50, 50).A);
    }
}
