using System;
using System.Linq;
using Foundation.Drawing3D;
using Utils.Core;
using Utils.Core3D;
using Utils.Geometry;
using Xunit;

namespace Tests.Utils;

public class MeasureAndGeometryTests
{
    [Fact]
    public void ImperialMeasuresFormatInFeetAndRoundedFractionsAndParseBack()
    {
        var feet = ImperialMeasureSystem.Create(ImperialMeasureSystem.MeasureUnitEnum.Feet, 8);

        // 27.5 inches is 2 feet and 3.5 inches. At eighths the 4/8 reduces to 1/2.
        Assert.Equal("2' 3 1/2\"", feet.Format(27.5f));
        // Fractions round up to the precision and reduce: 2.3 is 2 3/8, 2.9 at halves carries to 3.
        Assert.Equal("2 3/8\"", ImperialMeasureSystem.Format(2.3f, ImperialMeasureSystem.MeasureUnitEnum.Inch, 8));
        Assert.Equal("3\"", ImperialMeasureSystem.Format(2.9f, ImperialMeasureSystem.MeasureUnitEnum.Inch, 2));
        // The sign covers the whole length, not only the feet: -(12 + 3.5) = -15.5.
        Assert.Equal(-15.5f, feet.Parse("-1' 3 1/2\""));
    }

    [Fact]
    public void AnInchLengthTypedWithoutItsInchMarkIsRefused()
    {
        // "300" parses to 0, so a dimension box that took it would shrink the wall to nothing.
        var inch = new ImperialMeasureSystem();
        Assert.False(inch.Validate("300"));
        Assert.True(inch.Validate("300\""));
    }

    [Fact]
    public void BlockRectangleSpansAllItsElementsEvenOnOneLine()
    {
        var block = new Foundation.Canvas.Block2D();
        block.AddCircle(10, 5, 1);
        block.AddCircle(40, 5, 1);
        block.AddCircle(25, 5, 1);

        // The rectangle runs over the circle centres and not their radii. x from 10 to 40 gives
        // width 30, and one shared y gives height 0.
        Assert.Equal(new System.Drawing.RectangleF(10, 5, 30, 0), block.GetRectangle());
    }

    private static Polygon Square(float x, float y, float size)
    {
        var polygon = new Polygon();
        polygon.Add(x, y);
        polygon.Add(x + size, y);
        polygon.Add(x + size, y + size);
        polygon.Add(x, y + size);
        return polygon;
    }

    private static float Area(Polygon polygon)
    {
        var v = polygon.Vertices;
        // Shoelace formula. The modulo closes the last edge back to the first vertex, and Abs
        // makes the result independent of winding order.
        return Math.Abs(Enumerable.Range(0, v.Count).Sum(i => v[i].X * v[(i + 1) % v.Count].Y - v[(i + 1) % v.Count].X * v[i].Y)) / 2;
    }

    [Fact]
    public void OverlappingOutlinesUniteIntoOneThatTrianglesCover()
    {
        var a = new PolygonGroup();
        a.Polygons.Add(Square(0, 0, 10));
        var b = new PolygonGroup();
        b.Polygons.Add(Square(5, 5, 10));

        var union = a.Union(b);

        Assert.Single(union.Polygons);
        // Two 10x10 squares share a 5x5 corner: 100 + 100 - 25 = 175.
        Assert.Equal(175f, Area(union.Polygons[0]), 3);
        // The outline is concave, so only triangles that stay inside it add up to its area.
        Assert.Equal(175f, union.ToTriStrip().Sum(Area), 3);
    }

    private class TwoCubes : IDrawable3D
    {
        public void Render(IDrawer3D drawer)
        {
            drawer.DrawCube(10, 0, 0, 1, 2, 3);
            drawer.Save();
            drawer.Translate(0, 0, 5);
            drawer.Rotate(90, 0, 0, 1);
            drawer.DrawCube(1, 1, 1);
            drawer.Restore();
        }
    }

    [Fact]
    public void FrozenDrawableKeepsTheTransformedGeometryAndItsBounds()
    {
        var frozen = new FrozenDrawable3D(new TwoCubes());

        // Two cubes of 8 corners each.
        Assert.Equal(16, frozen.Vertices.Count());
        // The unit cube turned 90° about z spans x -1 to 0, and the translate lifts it to z 5 to
        // 6. Together with the first cube's 10..11, 0..2, 0..3, that gives -1,0,0 to 11,2,6.
        Assert.Equal(new[] { -1.0, 0, 0 }, new[] { frozen.Minimum.X, frozen.Minimum.Y, frozen.Minimum.Z }.Select(v => Math.Round(v, 4)));
        Assert.Equal(new[] { 11.0, 2, 6 }, new[] { frozen.Maximum.X, frozen.Maximum.Y, frozen.Maximum.Z }.Select(v => Math.Round(v, 4)));
    }

    [Fact]
    public void ExtrusionKeepsItsBottomCapAtTheFloor()
    {
        var path = new SketchPath();
        path.Add(0, 0);
        path.Add(2, 0);
        path.Add(2, 2);

        var mesh = Extrusion.Create(path, 3);

        // Face 0 is the bottom cap at z 0 and face 1 is the top at the height of 3.
        Assert.All(mesh.Faces[0].Vertices, v => Assert.Equal(0f, v.V.z));
        Assert.All(mesh.Faces[1].Vertices, v => Assert.Equal(3f, v.V.z));
    }

    private class Wheel : IDrawable3D
    {
        public void Render(IDrawer3D drawer) => SphereBuilder.Create(-0.75f, -0.75f, -0.75f, 1.5f, 1.5f, 1.5f).Render(drawer);
    }

    [Fact]
    public void SphereFillsTheBoxItIsGiven()
    {
        var frozen = new FrozenDrawable3D(new Wheel());

        // -0.75 plus the size 1.5 reaches 0.75 on each axis. Rounding to 4 digits absorbs float
        // error from the sphere's vertices.
        Assert.Equal(new[] { -0.75, -0.75, -0.75 }, new[] { frozen.Minimum.X, frozen.Minimum.Y, frozen.Minimum.Z }.Select(v => Math.Round(v, 4)));
        Assert.Equal(new[] { 0.75, 0.75, 0.75 }, new[] { frozen.Maximum.X, frozen.Maximum.Y, frozen.Maximum.Z }.Select(v => Math.Round(v, 4)));
    }
}
