using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using Foundation.Drawing3D;
using Foundation.Platform.Windows;
using Xunit;

namespace Tests.Platform;

public class EyeshotGraphics3DTests
{
    // a unit square in the XY plane, from x to x + 1
    private static void Square(IDrawer3D drawer, double x)
    {
        drawer.DrawMesh(
            new[] { new Vertex3(x, 0, 0), new Vertex3(x + 1, 0, 0), new Vertex3(x + 1, 1, 0), new Vertex3(x, 1, 0) },
            new Edge3[0],
            new[] { new Triangle3 { V1 = 0, V2 = 1, V3 = 2 }, new Triangle3 { V1 = 0, V2 = 2, V3 = 3 } });
    }

    [Fact]
    public void GroupsMergeIntoOneMesh_BlocksAreBuiltOnce_ReferencesGoWhereTheDrawerStands()
    {
        var document = new DesignDocument();
        var drawer = new EyeshotGraphics3D();
        drawer.SetModel(document);
        var built = 0;

        drawer.SetLayer("Systems");
        drawer.BeginGroup();
        Square(drawer, 0);
        Square(drawer, 1);
        drawer.EndGroup();
        // Both definitions are named Part; built ending at 1 shows the second body never runs.
        drawer.CreateBlock("Part", d => { built++; Square(d, 0); });
        drawer.CreateBlock("Part", d => { built++; });
        drawer.Save();
        // The reference takes the translation in force when it is inserted, so its X is 5; Restore
        // then drops it.
        drawer.Translate(5, 0, 0);
        drawer.InsertBlock("Part");
        drawer.Restore();
        drawer.Finish();

        Assert.Equal(1, built);
        // Only one Mesh is among the entities: the group's two squares merge, and the block's
        // square stays inside the block.
        var mesh = Assert.Single(document.Entities.OfType<Mesh>());
        Assert.Equal(4, mesh.Triangles.Length);
        Assert.Equal(6, mesh.Vertices.Length); // the shared side is welded
        Assert.Equal("Systems", mesh.LayerName);
        var reference = Assert.Single(document.Entities.OfType<BlockReference>());
        Assert.Equal(5, reference.InsertionPoint.X, 6);
        Assert.Equal(2, Assert.Single(document.Blocks).Entities.OfType<Mesh>().Single().Triangles.Length);
        Assert.True(document.Layers.Contains("Systems"));
    }
}
