/*
 * Regression testing for bill-of-materials output, driven from the UI. A test is a .modraw project
 * saved in a MoDrawTestsRepository folder on the desktop. The project name keys every file beside
 * it: name.results.ok.json holds the accepted materials list, name.results.json the latest
 * generated one, and the HTML report and its SVG layout sit alongside. A test passes when the two
 * JSON texts are exactly equal, so both come from the same sorted serialization. TestAll opens
 * each project in turn and writes its report.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Windows;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Tests;

public class TestProducts
{
    private static string GetTestDirectory()
    {
        // Resolved on each call from the current user's desktop, so all test files live under one
        // per-user folder.
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "MoDrawTestsRepository");
    }

    public static void SaveTest()
    {
        string directory = GetTestDirectory();

        SaveFileDialog dlg = new()
        {
            Filter = "MoDraw Document (*.modraw)|*.modraw",
            InitialDirectory = directory
        };

        if (dlg.ShowDialog() != DialogResult.OK)
            return;

        Project project = MoDrawMain.Instance.Project;

        // The saved file name becomes the project name, which later selects the results and report
        // file names.
        project.Name = Path.GetFileNameWithoutExtension(dlg.FileName);
        project.IsNew = false;

        File.WriteAllBytes(dlg.FileName, project.SaveContent());

        // Called after the project is written, with its new name and IsNew flag already set.
        MoDrawMain.Instance.RebindProject();
    }

    public static void OpenTest()
    {
        string directory = GetTestDirectory();

        OpenFileDialog dlg = new()
        {
            Filter = "MoDraw Document (*.modraw)|*.modraw",
            InitialDirectory = directory,
        };

        if (dlg.ShowDialog() != DialogResult.OK)
            return;

        OpenTest(dlg.FileName);
    }

    // Classe utilisée pour l'export JSON du résultat du test
    public class QuoteLine
    {
        public int Quantity { get; set; }
        public string Product { get; set; }
        public string Description { get; set; }
    }

    private static void OpenTest(string filename)
    {
        // The name is set after Open, on the project that Open leaves in MoDrawMain; the project
        // is then rebound and given AfterOpen before the redraw.
        MoDrawMain.Instance.Open(File.ReadAllBytes(filename));
        MoDrawMain.Instance.Project.Name = Path.GetFileNameWithoutExtension(filename);
        MoDrawMain.Instance.RebindProject();
        MoDrawMain.Instance.Project.AfterOpen();
        MoDrawMain.Instance.Redraw();
    }

    public static void Generate()
    {
        string directory = GetTestDirectory();

        Project project = MoDrawMain.Instance.Project;

        string name = project.Name;

        BOM bom = new BOM();
        // Calculate fills the fresh BOM, and only non-zero flat materials are exported.
        project.Calculate(bom);

        // Export du final materials list
        IEnumerable<QuoteLine> lines = bom.GetFlatMaterialsNonZero().Select(x => new QuoteLine()
        {
            Product = x.Product,
            Quantity = x.Count,
            Description = x.GetDescription("en")
        }).OrderBy(x => x.Product).ThenBy(x => x.Quantity);

        // Lines use English descriptions and are sorted by product, then quantity, so the JSON
        // text is stable and can be compared by string equality with the reference file.
        string json = JsonConvert.SerializeObject(lines, Formatting.Indented);
        File.WriteAllText(Path.Combine(directory, name + ".results.json"), json);
    }

    /// <summary>
    /// Ceci génère la version correcte (jaune)
    /// </summary>
    public static void ValidTest()
    {
        string directory = GetTestDirectory();

        Project project = MoDrawMain.Instance.Project;

        string name = project.Name;

        BOM bom = new BOM();
        project.Calculate(bom);

        // Export du final materials list
        IEnumerable<QuoteLine> lines = bom.GetFlatMaterialsNonZero().Select(x => new QuoteLine()
        {
            Product = x.Product,
            Quantity = x.Count,
            Description = x.GetDescription("en")
        }).OrderBy(x => x.Product).ThenBy(x => x.Quantity);

        string json = JsonConvert.SerializeObject(lines, Formatting.Indented);
        // Same export as Generate, written to the reference file that Test and TestProject compare
        // against; running it replaces the accepted result with the current one.
        File.WriteAllText(Path.Combine(directory, name + ".results.ok.json"), json);
    }

    public static void Test()
    {
        string directory = GetTestDirectory();

        string name = MoDrawMain.Instance.Project.Name;

        // Generate writes name.results.json first, so the first read below finds it.
        Generate();

        string resultJson = ReadIfEmpty(Path.Combine(directory, name + ".results.json"));
        string resultJsonOK = ReadIfEmpty(Path.Combine(directory, name + ".results.ok.json"));

        // Exact text comparison: a missing reference reads as an empty string and never equals
        // generated JSON, so the result is Error.
        if (resultJson == resultJsonOK)
            UIService.ShowInformation("Good", "Test Result");
        else
            UIService.ShowError("Error", "Test Result");
    }

    private static string ReadIfEmpty(string filename, string value = "")
    {
        // Only a missing file yields the default; an existing empty file returns its empty text.
        if (!File.Exists(filename))
            return value;

        return File.ReadAllText(filename);
    }

    public static bool TestProject()
    {
        string directory = GetTestDirectory();

        string name = MoDrawMain.Instance.Project.Name;

        Generate();

        // Unlike Test, a missing file reads as "[]", which is what the serializer writes for an
        // empty list, so a project with no non-zero materials and no reference file passes.
        string resultJson = ReadIfEmpty(Path.Combine(directory, name + ".results.json"), "[]");
        string resultJsonOK = ReadIfEmpty(Path.Combine(directory, name + ".results.ok.json"), "[]");

        if (resultJson == resultJsonOK)
        {
            return true;
        }

        return false;
    }

    public static void ReportCurrentTest()
    {
        string directory = GetTestDirectory();

        Project project = MoDrawMain.Instance.Project;

        string name = project.Name;
        
        BOM bom = new();
        project.Calculate(bom);

        // Built here for the generated-BOM table; TestProject below calculates the project again
        // for its own comparison.
        IOrderedEnumerable<QuoteLine> lines = bom.GetFlatMaterialsNonZero().Select(x => new QuoteLine()
        {
            Product = x.Product,
            Quantity = x.Count,
            Description = x.GetDescription("en")
        }).OrderBy(x => x.Product).ThenBy(x => x.Quantity);

        string reportFilename = Path.Combine(directory, name + ".html");

        StringBuilder builder = new();
        
        builder.AppendLine("<!DOCTYPE html>");
        builder.AppendLine("<html>");
        builder.AppendLine("<head>");
        builder.AppendLine("<title>Test " + name + "</title>");
        // The stylesheet and the SVG below use relative paths, so the report displays fully only
        // beside those files in the test folder.
        builder.AppendLine("<link rel=\"stylesheet\" href=\"tortatia.css\">");
        builder.AppendLine("</head>");
        builder.AppendLine("<body>");
        
        builder.AppendLine("<h1>Test " + name + "</h1>");

        // Rewrites name.results.json before comparing it with the reference.
        bool testOk = TestProject();

        builder.AppendLine("<h2>Résultat " + name + "</h2>");

        if (testOk)
            builder.AppendLine("<h1 style='color: green'>GOOD</h1>");
        else
            builder.AppendLine("<h1 style='color: red'>BAD</h1>");

        builder.AppendLine("<h2>Options</h2>");

        // Only systems whose SystemTortatia is a SmartGlideSystem are listed; other system types
        // are left out of the options section.
        IEnumerable<MoSystems.SmartGlide.SmartGlideSystem> options = project.GetSystems().Select(x => x.SystemTortatia).OfType<MoSystems.SmartGlide.SmartGlideSystem>();
        TestSmartGlide.WriteOptionsLines(builder, options);

        // Writes name.layout.svg, which the object tag below embeds.
        GenerateDrawing();

        builder.AppendLine("<h2>Layout</h2>");
        builder.AppendLine("<object width=\"60%\" data=\"" + name + ".layout.svg\" type=\"image/svg+xml\"></object>");

        builder.AppendLine("<h2>BOM généré</h2>");
        WriteQuoteLines(builder, lines);

        builder.AppendLine("<h2>BOM (correct)</h2>");
        // A missing reference file gives an empty table, through the "[]" default.
        IEnumerable<QuoteLine> materialsOk = JsonConvert.DeserializeObject< List < QuoteLine >> (ReadIfEmpty(Path.Combine(directory, name + ".results.ok.json"), "[]"));
        WriteQuoteLines(builder, materialsOk);

        builder.AppendLine("</body>");
        builder.AppendLine("</html>");

        File.WriteAllText(reportFilename, builder.ToString());

        ProcessHelper.OpenFile(reportFilename);
    }

    private static void GenerateDrawing()
    {
        string directory = GetTestDirectory();

        string name = MoDrawMain.Instance.Project.Name;

        // The bounds pass measures the drawing's extent, and the SVG pass produces the picture,
        // saved with those measured bounds.
        BoundsGraphics2D boundsGraphics = new BoundsGraphics2D(true, null);
        SvgGraphics2D graphics = new();


        Room room = MoDrawMain.Instance.Project.CurrentRoom;
        room.Draw(boundsGraphics);
        room.Draw(boundsGraphics); //On déssine deux fois : Une au tout début afin que les systèmes se redimensionne en fonction de la salle si nécessaire

        room.Draw(graphics);

        var bounds = boundsGraphics.GetBounds();

        graphics.Save(Path.Combine(directory, name + ".layout.svg"), bounds);
    }



    private static void WriteQuoteLines(StringBuilder output, IEnumerable<QuoteLine> materials)
    {
        output.AppendLine("<table>");
        output.AppendLine("<tr>");
        output.AppendLine("<th>Quantity</th>");
        output.AppendLine("<th>Product</th>");
        output.AppendLine("<th>Description</th>");
        output.AppendLine("</tr>");

        // One table row per line, in the order given; for generated lines that is product, then
        // quantity.
        foreach (QuoteLine x in materials)
        {
            output.AppendLine("<tr>");
            output.AppendLine("<th>" + x.Quantity + "</th>");
            output.AppendLine("<th>" + x.Product + "</th>");
            output.AppendLine("<th>" + x.Description + "</th>");
            output.AppendLine("</tr>");
        }

        output.AppendLine("</table>");
    }

    public static void TestAll()
    {
        // Only top-level .modraw files in the test folder are visited; each one replaces the open
        // project, and the last one stays open afterwards.
        foreach (string filename in Directory.GetFiles(GetTestDirectory(), "*.modraw"))
        {
            TestProducts.OpenTest(filename);
            TestProducts.ReportCurrentTest();
        }
    }
}
