using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Platform;
using Xunit;

namespace Tests.Platform;

/// <summary>
/// The platform's jobs, reached as the program reaches them: through Foundation.Platform.Factory
/// with the Windows platform.
/// </summary>
public class PlatformJobsTests
{
    // layers Walls (on) and Off (off); block Door, a line from (0,0) to (1,0); in the drawing, Door
    // inserted at (10,5), scaled 2 and turned 90 degrees, and a line on the layer that is off
    private const string Drawing =
        "0\nSECTION\n2\nTABLES\n0\nTABLE\n2\nLAYER\n" +
        "0\nLAYER\n2\nWalls\n70\n0\n62\n7\n0\nLAYER\n2\nOff\n70\n0\n62\n-7\n0\nENDTAB\n0\nENDSEC\n" +
        "0\nSECTION\n2\nBLOCKS\n0\nBLOCK\n8\nWalls\n2\nDoor\n70\n0\n10\n0\n20\n0\n30\n0\n" +
        "0\nLINE\n8\nWalls\n10\n0\n20\n0\n30\n0\n11\n1\n21\n0\n31\n0\n0\nENDBLK\n0\nENDSEC\n" +
        "0\nSECTION\n2\nENTITIES\n" +
        "0\nINSERT\n8\nWalls\n2\nDoor\n10\n10\n20\n5\n30\n0\n41\n2\n42\n2\n43\n1\n50\n90\n" +
        "0\nLINE\n8\nOff\n10\n0\n20\n0\n30\n0\n11\n5\n21\n5\n31\n0\n0\nENDSEC\n0\nEOF\n";

    /// <summary>
    /// xUnit makes a new instance for every test, so the Windows platform is set before each one.
    /// </summary>
    public PlatformJobsTests()
    {
        Factory.Initialize(new Foundation.Platform.Windows.Factory());
    }

    private static string WriteDrawing()
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, Drawing);
        return path;
    }

    /// <summary>
    /// Only lines are kept, and the reader draws into a fresh Block2DDrawer on every call.
    /// </summary>
    private static List<Element2D> Lines(IAutodeskReader reader)
    {
        var drawer = new Block2DDrawer();
        reader.Draw(drawer);
        return drawer.Block.Elements.Where(e => e.eElement == Element2D.EnumElement.ELEMENT_LINE).ToList();
    }

    [Fact]
    public void ImportListsVisibleLayers_DrawsSelectedOnes_WithBlocksMovedScaledAndTurned()
    {
        var reader = Factory.CreateAutodeskReader();
        reader.Load(WriteDrawing());

        // Off is not listed: its colour is negative, -7, which marks a layer off in DXF.
        Assert.Equal(new[] { "Walls" }, reader.Layers);
        // No layer is selected yet, so nothing is drawn.
        Assert.Empty(Lines(reader));

        reader.SelectedLayers.Add("Walls");
        // Door's line (0,0)-(1,0) scaled by 2 is (0,0)-(2,0); turned 90 degrees it is (0,0)-(0,2);
        // moved to (10,5) it is (10,5)-(10,7). The line on Off stays out.
        var line = Assert.Single(Lines(reader));
        Assert.Equal(10, line.X, 3);
        Assert.Equal(5, line.Y, 3);
        Assert.Equal(10, line.X2, 3);
        Assert.Equal(7, line.Y2, 3);
    }

    [Fact]
    public void GeneratedSourceHasAMethodPerBlock_AndDotDecimalsWhateverTheCulture()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        // fr-FR writes a comma for the decimal point, yet the source must still use dots.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
        try
        {
            var source = Factory.GenerateSource2DFromAutocad(WriteDrawing());

            Assert.Contains("public static void DrawDoor(IDrawer drawer)", source);
            Assert.Contains("drawer.DrawLine(0.000f, 0.000f, 1.000f, 0.000f);", source);
            Assert.Contains("drawer.DrawAt(10.000f, 5.000f, DrawDoor);", source);
            // The line on the layer that is off is written too.
            Assert.Contains("drawer.DrawLine(0.000f, 0.000f, 5.000f, 5.000f);", source);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void ExportedShapesReadBack_DegeneratePolygonsDropped_ClosingPointNotDoubled()
    {
        var path = Path.GetTempFileName();
        var output = Factory.CreateAutocadOutput();
        output.AddRect(0, 0, 10, 5);
        // Its last point repeats the first, so read back it gives 3 sides, not 4.
        output.AddPolygon(new List<PointF> { new PointF(0, 0), new PointF(4, 0), new PointF(4, 4), new PointF(0, 0) });
        // Two of its points coincide, so it is dropped and adds no line.
        output.AddPolygon(new List<PointF> { new PointF(1, 1), new PointF(1, 1), new PointF(2, 3) });
        output.AddLine(0, 20, 10, 20);
        output.AddText(2, 30, "Room 1", 2);
        output.Save(path);

        var reader = Factory.CreateAutodeskReader();
        reader.Load(path);
        reader.SelectedLayers.AddRange(reader.Layers);
        var lines = Lines(reader);

        // rectangle 4 sides, triangle 3, line 1; all flat
        Assert.Equal(8, lines.Count);
        Assert.Contains(lines, l => l.X == 0 && l.Y == 20 && l.X2 == 10 && l.Y2 == 20);
        // The text is not a line, so it is looked for in the file itself.
        Assert.Contains("Room 1", File.ReadAllText(path));
    }

    [Fact]
    public void ReportRepeatsBandsPerRow_FillsFieldsAndParameters_LeavesHiddenObjectsOut()
    {
        var report = Factory.CreateReport();
        report.Load(new MemoryStream(Encoding.UTF8.GetBytes(
            "<Report><Page><Text Name=\"Title\" Text=\"Quote [Customer]\"/><Text Name=\"Warning\" Text=\"Check prices\"/>" +
            "<Band Name=\"Lines\"><Text Text=\"[Items.Name]: [Items.Price]\"/></Band></Page></Report>")));
        var items = new DataTable("Source");
        items.Columns.Add("Name");
        items.Columns.Add("Price");
        items.Rows.Add("Shelf", "10");
        items.Rows.Add("Rail", "5");
        // Fields refer to the name given here, Items, not the table's own name.
        report.RegisterData(items, "Items");
        report.SetParameterValue("Customer", "ACME");
        // Binds the band to Items, so it repeats once per row.
        report.SetBand("Lines", "Items");
        report.SetVisible("Warning", false);

        var pdf = new MemoryStream();
        report.ExportPdf(pdf);
        // Read as single-byte text so the PDF's literal strings can be searched.
        var text = Encoding.GetEncoding(1252).GetString(pdf.ToArray());

        Assert.StartsWith("%PDF-1.4", text);
        // The ' operator shows each string on a new line: the title, then one line per row in
        // table order.
        Assert.Contains("(Quote ACME) '\n(Shelf: 10) '\n(Rail: 5) '", text);
        Assert.DoesNotContain("Check prices", text);
    }
}
