using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Products;
using Tortatia.MoDesigner.Scripting;
using Tortatia.MoDesigner.WinForms.Extensions;
using Xunit;
using Json = Tortatia.MoDesigner.Serializer.Serializer;

namespace Tests.Designer;

public class DesignerTests
{
    /// <summary>
    /// Runs once per class and adds the Test.* definitions to the shared Library.Current.
    /// </summary>
    static DesignerTests()
    {
        var library = Library.Current;
        library.AppendNamedChoices("Test.Bases", new[] { new Choice("Closed", "Closed"), new Choice("Opened", "Opened") });

        var unit = new ProductDef { Name = "Test.Unit", Title = "Unit" };
        unit.AddPropertyDef("Base", "Closed").AddChoice(new ReferenceChoice("Test.Bases"));
        unit.AddPropertyDef("Width", 100);
        // Width 100 gives ceiling(100 / 48) = ceiling(2.08) = 3 bays.
        unit.Operations.Add(new AssignementOperation("Bays", "ceiling(Width / 48)"));
        // Opened adds one, so 3 becomes 4.
        unit.Operations.Add(new ConditionalOperation("Base == 'Opened'", new AssignementOperation("Bays", "Bays + 1")));
        unit.Top.Elements.Add(new RectangleElement2D { Width = "Width", Height = "10" });
        // Bays copies of Test.Bay, each 48 further along.
        unit.Components.Add(new ArrayComponent { ProductName = "Test.Bay", ArrayCount = "Bays", OffsetX = "48" });
        // One more bay, only when the base is Opened.
        unit.Components.Add(new ReferenceComponent { ProductName = "Test.Bay", Condition = "Base == 'Opened'" });
        library.ProductDefs.Add(unit);

        var bay = new ProductDef { Name = "Test.Bay" };
        // Width here is the unit's, so 96 gives "BAY48".
        bay.QuoteLines.Add(new QuoteLineRef { Product = "BAY{Width / 2:00}", Color = "'GREY'" });
        bay.Top.Elements.Add(new RectangleElement2D { Width = "48", Height = "10" });
        library.ProductDefs.Add(bay);
    }

    static ProductRef CreateUnit()
    {
        var product = Library.CreateProduct("Test.Unit");
        product.InitializeDefaultProperties();
        return product;
    }

    [Fact]
    public void ProductFromLibraryEvaluatesPropertiesAndChoices()
    {
        var product = CreateUnit();
        var controller = new ProductRefController(product);

        Assert.Equal(new[] { "Closed", "Opened" }, controller.GetValues("Base"));
        Assert.Equal("Closed", controller.GetValue<string>("Base"));
        Assert.Equal(100, product.EvaluateProperty<int>("Width"));

        var bays = 0;
        product.Process(() => bays = EngineContext.Current.Evaluate<int>("Bays"));
        Assert.Equal(3, bays);

        controller.SetValue("Base", "Opened");
        product.Process(() => bays = EngineContext.Current.Evaluate<int>("Bays"));
        Assert.Equal(4, bays);
    }

    [Fact]
    public void QuoteAndDrawingFollowComponentsAndConditions()
    {
        var product = CreateUnit();
        // 96 / 48 = 2 bays. The base stays Closed, so there is no extra bay, and Combine merges
        // the two lines into one line of quantity 2.
        product.SetProperty("Width", 96.0);
        var quote = new Quote();
        product.Calculate(quote);
        quote.Combine();

        var line = Assert.Single(quote.Lines);
        Assert.Equal(("BAY48", "GREY", 2), (line.Product, line.Color, line.Quantity));

        var drawer = new RectangleRecorder();
        product.DrawTop(drawer);
        // The unit's own rectangle of width 96 at 0, then the two bays at 0 and 48.
        Assert.Equal(new[] { (0.0, 96.0), (0.0, 48.0), (48.0, 48.0) }, drawer.Rectangles);
    }

    [Fact]
    public void EditorWritesTheChosenValueIntoTheProduct()
    {
        var product = CreateUnit();
        var editor = product.CreateControl();
        editor.Initialize();

        var choices = editor.Control.Controls.OfType<ComboBox>().Single();
        Assert.Equal("Closed", ((Choice)choices.SelectedItem).Description);
        choices.SelectedIndex = 1;
        // The chosen value is stored as a quoted string expression.
        Assert.Equal("\"Opened\"", product.GetProperty("Base"));
    }

    /// <summary>
    /// Products -> Cabinets -> LIGHT-DUTY DRAWER CABINETS: the editor's read-only boxes (Height,
    /// Num10, Num5) show what the product's operations work out for the chosen configuration.
    /// </summary>
    [Fact]
    public void EditorShowsTheComputedValuesOfTheChosenConfiguration()
    {
        // Loads the full library only when another test has not already loaded it.
        if (Library.Current.GetProduct("Cabinet.LightDutyDrawer") == null) MoDesignerLibrary.Initialize();
        var editor = new MoDesignerSystem("Cabinet.LightDutyDrawer").GetProductRef().CreateControl();
        editor.Initialize();
        string[] Computed() => editor.Control.Controls.OfType<TextBox>().Where(x => !x.Enabled).Select(x => x.Text).ToArray();
        Assert.Equal(new[] { "29", "1", "3" }, Computed());

        // The model list is the only combo box with 5 items.
        var models = editor.Control.Controls.OfType<ComboBox>().Single(x => x.Items.Count == 5);
        models.SelectedIndex = 3;
        Assert.Equal(new[] { "34", "0", "6" }, Computed());
    }

    [Fact]
    public void ScriptFailuresGiveDefaultsAndScopesRestoreOuterValues()
    {
        var context = EngineContext.Current;
        // A failing expression gives the type's default, and a null expression gives null.
        Assert.Equal(0, context.Evaluate<double>("1 +"));
        Assert.Null(context.Evaluate<string>(null));

        var quote = new Quote();
        // An unknown product name adds no quote lines.
        Library.CreateProduct("Test.Missing").Calculate(quote);
        Assert.Empty(quote.Lines);

        context.SetVariableValue("Depth", 12);
        context.Save();
        // Depth * 2 uses the outer 12, giving 24, until Restore brings back 12.
        context.SetVariable("Depth", "Depth * 2");
        Assert.Equal(24, context.Evaluate<int>("Depth"));
        context.Restore();
        Assert.Equal(12, context.Evaluate<int>("Depth"));
    }

    [Fact]
    public void SavedProductLoadsBackWithItsValues()
    {
        var product = CreateUnit();
        product.SetProperty("Width", 72.5);

        var loaded = Json.Load<ProductRef>(Json.Save(product));

        Assert.Equal("Test.Unit", loaded.Definition.Name);
        Assert.Equal(72.5, loaded.EvaluateProperty<double>("Width"));
        var segment = Json.Load<IEnumerable<Segment2>>("[{\"V1\":{\"X\":0,\"Y\":0},\"V2\":{\"X\":1,\"Y\":2}}]").Single();
        Assert.Equal(2, segment.V2.Y);
    }

    /// <summary>
    /// Keeps only each rectangle's x after translations, and its width. Save and Restore stack the
    /// origin the way a drawer nests components, and every other call is ignored.
    /// </summary>
    class RectangleRecorder : IDrawer2D
    {
        readonly Stack<(double X, double Y)> saved = new();
        (double X, double Y) origin;

        public List<(double X, double Width)> Rectangles { get; } = new();

        public void Save() => saved.Push(origin);
        public void Restore() => origin = saved.Pop();
        public void Translate(double x, double y) => origin = (origin.X + x, origin.Y + y);
        public void DrawRectangle(double x, double y, double width, double height) => Rectangles.Add((origin.X + x, width));
        public void Rotate(double angle) { }
        public void Scale(double x, double y) { }
        public void DrawLine(double x1, double y1, double x2, double y2) { }
        public void DrawPolygon(Vertex2[] points) { }
        public void DrawText(double x, double y, string value, TextAlign horizontal, TextAlign vertical) { }
        public void DrawDimensionHorizontal(string name, double x, double y, double angle, double width, double height) { }
        public void DrawDimensionVertical(string name, double x, double y, double angle, double width, double height) { }
    }
}
