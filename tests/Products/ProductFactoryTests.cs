using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Drawing;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Products;
using Tortatia.Products;
using Xunit;

namespace Tests.Products;

public class ProductFactoryTests
{
    /// <summary>
    /// Registers the product library once, before any test of this class runs.
    /// </summary>
    static ProductFactoryTests()
    {
        LibraryFactory.AppendToLibrary(Library.Current);
    }

    static ProductRef Create(string name)
    {
        var product = Library.CreateProduct(name);
        // Defaults come first; SetProperty then changes single properties on top of them.
        product.InitializeDefaultProperties();
        return product;
    }

    static List<(string, string, int)> Lines(ProductRef product)
    {
        var quote = new Quote();
        product.Calculate(quote);
        // Merges lines of the same product and colour, so each appears once with its total
        // quantity.
        quote.Combine();
        return quote.Lines.Select(x => (x.Product, x.Color, x.Quantity)).ToList();
    }

    [Fact]
    public void DrawerCabinetQuotesAndDrawsItsModel()
    {
        var cabinet = Create("Cabinet.LightDutyDrawer");
        cabinet.SetProperty("Width", 42.0);
        cabinet.SetProperty("Model", 2);

        Assert.Equal(new[] { ("UTL.000.340.415.180.02", "101.006", 1) }, Lines(cabinet));
        var bounds = new Bounds();
        cabinet.DrawFront(bounds);
        // Width 42 draws 41.625 wide, 0.375 less.
        Assert.Equal((0, 0, 41.625, 34.5), (bounds.MinX, bounds.MinY, bounds.MaxX, bounds.MaxY));
    }

    [Fact]
    public void ShelfOptionsDropTheirParts()
    {
        var shelf = Create("GreenRak.Shelf.StepBeam");
        // By default the shelf has its pots: two AUTO9XL.
        Assert.Contains(Lines(shelf), x => x.Item1 == "AUTO9XL" && x.Item3 == 2);

        shelf.SetProperty("HasPots", false);
        Assert.DoesNotContain(Lines(shelf), x => x.Item1 == "AUTO9XL");
        Assert.Contains(("CW.OSB2530.0960", "101.007", 2), Lines(shelf));
    }

    /// <summary>
    /// Keeps the extent of what is drawn. Only translations move the origin; rotation and scale are
    /// ignored, and text and dimensions add nothing.
    /// </summary>
    class Bounds : IDrawer2D
    {
        readonly Stack<(double X, double Y)> saved = new();
        (double X, double Y) origin;

        /// <summary>
        /// They start inverted so the first point sets all four.
        /// </summary>
        public double MinX = double.MaxValue, MinY = double.MaxValue, MaxX = double.MinValue, MaxY = double.MinValue;

        void Add(double x, double y)
        {
            (x, y) = (origin.X + x, origin.Y + y);
            (MinX, MinY, MaxX, MaxY) = (System.Math.Min(MinX, x), System.Math.Min(MinY, y), System.Math.Max(MaxX, x), System.Math.Max(MaxY, y));
        }

        public void Save() => saved.Push(origin);
        /// <summary>
        /// A Restore without a Save throws, as the stack is empty.
        /// </summary>
        public void Restore() => origin = saved.Pop();
        public void Translate(double x, double y) => origin = (origin.X + x, origin.Y + y);
        public void DrawRectangle(double x, double y, double width, double height) { Add(x, y); Add(x + width, y + height); }
        public void DrawLine(double x1, double y1, double x2, double y2) { Add(x1, y1); Add(x2, y2); }
        public void DrawPolygon(Vertex2[] points) { foreach (var p in points) Add(p.X, p.Y); }
        public void Rotate(double angle) { }
        public void Scale(double x, double y) { }
        public void DrawText(double x, double y, string value, TextAlign horizontal, TextAlign vertical) { }
        public void DrawDimensionHorizontal(string name, double x, double y, double angle, double width, double height) { }
        public void DrawDimensionVertical(string name, double x, double y, double angle, double width, double height) { }
    }
}
