/*
 * Describes the short three-armed black prow handle: a fixed name, description, colour list, depth
 * and locking-pin flag, three hand-entered 2D outlines and a 3D model built in code. The outlines
 * are built once into static components when the type initializes, and every instance points its
 * plan and two elevation slots at those same objects. Render draws the model inside one drawer
 * group: first the hub, then one arm at a time, turning 120 degrees about z between arms. Each arm
 * draws its own tip knob inside a saved and restored transform, so every turn still pivots on the
 * hub.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Utils.Core3D;
using Utils.Model;

namespace Tortatia.Products.Shared;

public class HandleShortBlackProw : HandleAbstract
{
    public const string Name = "HSBP";
#pragma warning disable IDE1006
    /// <summary>
    /// Hides the inherited Material so that RenderArm and RenderCenter read the material Render was
    /// last given. Render overwrites it before drawing, so only RenderSingle sees this empty-colour
    /// default, and it passes that value straight back into Render.
    /// </summary>
    protected new Material3D Material = Material3D.GetFromColor(Color.Empty);
#pragma warning restore IDE1006

    /// <summary>
    /// Static readonly, so each outline is built once for the type rather than once per handle. The
    /// three builders do not depend on each other, so the order of these initializers does not
    /// matter.
    /// </summary>
    private static readonly Component TopView = GetTopViewSmall();

    private static readonly Component SideView = GetSideViewSmall();

    private static readonly Component FrontView = GetFrontViewSmall();

    public HandleShortBlackProw()
    {
        // The plan slot shows the top outline, elevation A shows the front and elevation C shows
        // the side.
        HandlePlan = TopView;
        HandleElevA = FrontView;
        HandleElevC = SideView;
    }

    public override string Description() => "Short Black Prow";

    /// <summary>
    /// Builds a new list on each call, so a caller that edits the result does not change what later
    /// calls return.
    /// </summary>
    public override List<ColorDescription> GetColors() =>
        new()
        {
            ColorChart.Black,
            ColorChart.PureWhite,
            ColorChart.RubyRed
        };

    public override float GetDepth() => 4.0f;

    public override bool IsLockingPinIncluded() => true;

    /// <summary>
    /// The handle's shape with the material it is placed with: the body of the blocks that the
    /// short crank handles built on it insert.
    /// </summary>
    protected static void RenderSingle(IDrawer3D drawer)
    {
        // A throwaway instance supplies the instance drawing methods and its default Material.
        // Render then assigns that same material back to the field.
        var handle = new HandleShortBlackProw();
        handle.Render(drawer, handle.Material);
    }

    public override void Render(IDrawer3D drawer, Material3D material)
    {
        // Stored first because RenderArm and RenderCenter read this field, not the parameter.
        Material = material;
        drawer.BeginGroup();
        drawer.SetMaterial(material);
        RenderCenter(drawer);
        // Arm length 6 places each arm's rounded end, and the knob, six units out from the hub
        // along the current y direction.
        RenderArm(drawer, 6);
        // The turn is not undone, so each arm starts from the previous arm's direction. Two turns
        // of 120 degrees put the three arms at 0, 120 and 240 degrees about z.
        drawer.Rotate(120, 0, 0, 1);
        RenderArm(drawer, 6);
        drawer.Rotate(120, 0, 0, 1);
        RenderArm(drawer, 6);
        drawer.EndGroup();
    }

    /// <summary>
    /// Hard-coded front elevation outline. Entries whose x values have opposite signs draw the left
    /// and right arms as mirror images.
    /// </summary>
    private static Component GetFrontViewSmall()
    {
        Component frontViewBlackProw = new()
        {
            new Line(-1.623862f, -1.578027f, -2.178543f, -0.6172925f),
            new Line(-2.178543f, -0.6172925f, -3.308429f, -1.269633f),
            new Line(-2.753749f, -2.230367f, -1.623862f, -1.578027f),
            new Arc(-3.585769f, -2.30468f, 1.109361f, 1.109361f, 120f, 300f, Color.Black, Color.Transparent),
            new Line(-1.998532f, 0.07661495f, -5.079442f, -1.702149f),
            new Arc(-5.71049f, -3.74961f, 2.141995f, 2.141995f, 114.2541f, 305.7459f, Color.Black, Color.Transparent),
            new Line(-4.013825f, -3.547851f, -0.9329155f, -1.769087f),
            new Line(-1.886807f, 0.5672333f, -1.886822f, 0.5672795f),
            new Line(-1.886791f, 0.5672615f, -1.886807f, 0.5672333f),
            new Line(-1.887349f, 0.5675839f, -1.886791f, 0.5672615f),
            new Line(-1.887366f, 0.5675557f, -1.887349f, 0.5675839f),
            new Line(-0.9985203f, 0.05438065f, -1.886807f, 0.5672333f),
            new Ellipse(-5.346633f, -3.425f, 1.6f, 1.6f, Color.Black, Color.Transparent),
            new Ellipse(-1f, -1f, 2f, 2f, Color.Black, Color.Transparent),
            new Line(-1.418616f, 1.379454f, -0.5273101f, 0.8496729f),
            new Arc(-2.105588f, 0.4948527f, 0.9382503f, 0.9382503f, 62.33056f, 237.7483f, Color.Black, Color.Transparent),
            new Arc(-2f, -2f, 4f, 4f, 163.0665f, 135.9478f, Color.Black, Color.Transparent),
            new Line(2.178543f, -0.6172925f, 1.623862f, -1.578027f),
            new Line(1.623862f, -1.578027f, 2.753749f, -2.230367f),
            new Line(3.308429f, -1.269633f, 2.178543f, -0.6172925f),
            new Arc(2.476408f, -2.30468f, 1.109361f, 1.109361f, 240f, 60f, Color.Black, Color.Transparent),
            new Line(0.9329155f, -1.769087f, 4.013825f, -3.547851f),
            new Arc(3.568495f, -3.74961f, 2.141995f, 2.141995f, 234.2541f, 65.74589f, Color.Black, Color.Transparent),
            new Line(5.079442f, -1.702149f, 1.998532f, 0.07661495f),
            new Ellipse(3.746633f, -3.425f, 1.6f, 1.6f, Color.Black, Color.Transparent),
            new Line(-0.5546804f, 2.19532f, 0.5546804f, 2.19532f),
            new Line(0.5546804f, 2.19532f, 0.5546804f, 3.5f),
            new Line(-0.5546804f, 3.5f, -0.5546804f, 2.19532f),
            new Arc(-0.5546804f, 2.94532f, 1.109361f, 1.109361f, 0f, 180f, Color.Black, Color.Transparent),
            new Line(1.065616f, 1.692472f, 1.065616f, 5.25f),
            new Arc(-1.070997f, 4.286227f, 2.141995f, 2.141995f, 354.2541f, 185.7459f, Color.Black, Color.Transparent),
            new Line(-1.065616f, 5.25f, -1.065616f, 1.692472f),
            new Ellipse(-0.8f, 4.45f, 1.6f, 1.6f, Color.Black, Color.Transparent)
        };
        return frontViewBlackProw;
    }

    /// <summary>
    /// Hard-coded side elevation outline, which the constructor assigns to elevation C.
    /// </summary>
    private static Component GetSideViewSmall()
    {
        Component sideViewBlackProw = new()
        {
            new Line(-1.955896f, 0.6336598f, -1.955896f, -0.8526844f),
            new Line(-1.999646f, -3.028666f, -1.205896f, -2.973162f),
            new Line(-1.999646f, -4.331334f, -1.205896f, -4.386838f),
            new Line(-1.999646f, 5.776433f, -1.205896f, 5.831937f),
            new Line(-1.999646f, 4.473764f, -1.205896f, 4.41826f),
            new Line(-1.830896f, -0.1249016f, -1.830896f, -2.004605f),
            new Line(-1.830896f, 1.754801f, -1.830896f, -0.1249016f),
            new Line(-1.205896f, 6.010557f, -1.205896f, -4.565459f),
            new Line(-1.205896f, 1.59322f, -1.205896f, 1.638492f),
            new Line(-1.205896f, -0.2397686f, -1.205896f, -0.2142711f),
            new Line(-0.4558959f, 1.667728f, -0.4558959f, 6.190715f),
            new Line(-0.4558959f, -4.745616f, -0.4558959f, 1.667728f),
            new Arc(-1.205896f, -4.690459f, 0.25f, 0.25f, 180f, 265f, Color.Black, Color.Transparent),
            new Line(-1.830896f, -2.004605f, -1.205896f, -2.059285f),
            new Line(-1.09179f, -4.689983f, -0.4558959f, -4.745616f),
            new Line(-1.09179f, 6.135081f, -0.4558959f, 6.190715f),
            new Arc(-1.205896f, 5.885557f, 0.25f, 0.25f, 95f, 180f, Color.Black, Color.Transparent),
            new Line(-1.830896f, 1.754801f, -1.205896f, 1.809482f),
            new Line(-1.999646f, -3.375429f, -1.999646f, -2.915969f),
            new Line(-1.999646f, -4.444031f, -1.999646f, -3.984571f),
            new Arc(-4.003248f, -4.556107f, 1.752214f, 1.752214f, 98.03793f, 261.9621f, Color.Black, Color.Transparent),
            new Line(-3.249646f, -4.5475f, -3.249646f, -2.8125f),
            new Line(-1.999646f, -2.915969f, -1.999646f, -2.8125f),
            new Line(-1.999646f, -4.5475f, -1.999646f, -4.444031f),
            new Line(-3.249646f, -2.8125f, -1.999646f, -2.8125f),
            new Line(-3.249646f, -4.5475f, -1.999646f, -4.5475f),
            new Line(-1.999646f, -3.984571f, -1.999646f, -3.375429f),
            new Line(-1.999646f, -3.984571f, -3.249646f, -3.984571f),
            new Line(-3.249646f, -3.375429f, -1.999646f, -3.375429f),
            new Line(-1.999646f, 5.429669f, -1.999646f, 5.889129f),
            new Line(-1.999646f, 4.361068f, -1.999646f, 4.820528f),
            new Arc(-4f, 4.248454f, 1.753289f, 1.753289f, 98.28291f, 261.7171f, Color.Black, Color.Transparent),
            new Line(-1.999646f, 5.889129f, -1.999646f, 5.992599f),
            new Line(-3.249646f, 4.257598f, -3.249646f, 5.992599f),
            new Line(-1.999646f, 4.257598f, -1.999646f, 4.361068f),
            new Line(-3.249646f, 5.992599f, -1.999646f, 5.992599f),
            new Line(-3.249646f, 4.257598f, -1.999646f, 4.257598f),
            new Line(-1.999646f, 4.820528f, -1.999646f, 5.429669f),
            new Line(-1.999646f, 4.820528f, -3.249646f, 4.820528f),
            new Line(-3.249646f, 5.429669f, -1.999646f, 5.429669f),
            new Line(-1.955896f, 0.6336598f, -1.830896f, 0.6336598f),
            new Line(-1.955896f, -0.8526844f, -1.830896f, -0.8526844f),
            new Line(-0.4558959f, 0.3460534f, 1E-16f, 0.3460534f),
            new Line(-1E-16f, -0.3460534f, -0.4558959f, -0.3460534f), new Line(1E-16f, 0.3460534f, -1E-16f, -0.3460534f)
        };
        return sideViewBlackProw;
    }

    /// <summary>
    /// Hard-coded outline that the constructor uses as the handle's plan view.
    /// </summary>
    private static Component GetTopViewSmall()
    {
        Component topViewBlackProw = new()
        {
            new Line(3.493376f, -2.00375f, 3.437871f, -1.21f),
            new Line(4.796043f, -2.00375f, 4.851548f, -1.21f),
            new Line(-4.794922f, -2.00375f, -4.851548f, -1.21f),
            new Line(-3.493376f, -2.00375f, -3.437871f, -1.21f),
            new Line(-0.651334f, -2.00375f, -0.7068384f, -1.21f),
            new Line(0.651334f, -2.00375f, 0.7068384f, -1.21f),
            new Arc(4.905168f, -1.21f, 0.25f, 0.25f, 270f, 355f, Color.Black, Color.Transparent),
            new Line(5.154693f, -1.095894f, 5.210326f, -0.46f),
            new Line(-5.210326f, -0.46f, 5.210326f, -0.46f),
            new Line(-1.934384f, -1.21f, -1.969873f, -1.21f),
            new Line(5.030168f, -1.21f, -5.030168f, -1.21f),
            new Line(-5.154693f, -1.095894f, -5.210326f, -0.46f),
            new Arc(-5.155168f, -1.21f, 0.25f, 0.25f, 185f, 270f, Color.Black, Color.Transparent),
            new Arc(-5.00467f, -4.006169f, 1.71992f, 1.71992f, 187.1839f, 352.8161f, Color.Black, Color.Transparent),
            new Line(-4.997919f, -3.25375f, -4.997919f, -2.00375f),
            new Line(-3.2915f, -2.00375f, -4.997919f, -2.00375f),
            new Line(-3.2915f, -3.25375f, -3.2915f, -2.00375f),
            new Arc(3.268602f, -4.007352f, 1.752214f, 1.752214f, 188.0379f, 351.9621f, Color.Black, Color.Transparent),
            new Line(5.012209f, -2.00375f, 3.27721f, -2.00375f),
            new Line(3.27721f, -3.25375f, 3.27721f, -2.00375f),
            new Line(5.012209f, -3.25375f, 5.012209f, -2.00375f),
            new Arc(-0.8761072f, -4.007352f, 1.752214f, 1.752214f, 188.0379f, 351.9621f, Color.Black, Color.Transparent),
            new Line(-0.8675f, -3.25375f, -0.8675f, -2.00375f),
            new Line(0.8675f, -2.00375f, -0.8675f, -2.00375f),
            new Line(0.8675f, -3.25375f, 0.8675f, -2.00375f),
            new Line(0.7068384f, -0.46f, 0.7068384f, 2E-16f),
            new Line(-0.7068384f, -0.46f, -0.7068384f, 0f), new Line(-0.7068384f, 0f, 0.7068384f, 2E-16f)
        };
        return topViewBlackProw;
    }

    /// <summary>
    /// Draws one arm outward from the hub as an extruded flat profile, then draws the knob at the
    /// arm's end.
    /// </summary>
    private void RenderArm(IDrawer3D drawer, float armLength)
    {
        // The profile is a two-unit base on y = 0, then a half arc from 0 to 180 degrees placed at
        // (0, armLength), then a return to (-1, 0) to close the shape.
        SketchPath path = new();
        path.Add(-1, 0);
        path.Add(1, 0);
        path.AddArc(0, armLength, 1, 0, 180, 15);
        path.Add(-1, 0);
        // Set again here because the previous arm's RenderH leaves MetalBlack active. Without this
        // line, the second and third arms would take the knob's material.
        drawer.SetMaterial(Material);
        Extrusion.Create(path, 0.75f).Render(drawer);
        // Save and Restore wrap the knob's shift and tilt, so the next 120-degree turn in Render
        // still pivots on the hub and not on the arm's end.
        drawer.Save();
        // Moves to the arm's end at y = armLength, raised 0.5, and turns 90 degrees about x before
        // the knob is revolved there.
        drawer.Translate(0, armLength, 0.5);
        drawer.Rotate(90, 1, 0, 0);
        RenderH(drawer);
        drawer.Restore();
    }

    /// <summary>
    /// Draws the hub as three separately extruded full-circle profiles of decreasing size, with
    /// depths of 1.5, 1.6 and 0.5.
    /// </summary>
    private void RenderCenter(IDrawer3D drawer)
    {
        drawer.SetMaterial(Material);
        SketchPath pathLargestCylinder = new();
        pathLargestCylinder.AddArc(0, 0.5f, 2, 0, 360, 10);
        Extrusion.Create(pathLargestCylinder, 1.5f).Render(drawer);
        SketchPath pathSmallestCylinder = new();
        pathSmallestCylinder.AddArc(0, 0.5f, 1, 0, 360, 10);
        Extrusion.Create(pathSmallestCylinder, 1.6f).Render(drawer);
        SketchPath pathRemainCylinder = new();
        pathRemainCylinder.AddArc(0, 0, 0.5f, 0, 360, 10);
        Extrusion.Create(pathRemainCylinder, 0.5f).Render(drawer);
    }

    /// <summary>
    /// Draws the tip knob by revolving a stepped profile that ends in a 0 to 90 degree arc. The
    /// knob always uses MetalBlack, so it ignores the material passed to Render.
    /// </summary>
    private static void RenderH(IDrawer3D drawer)
    {
        SketchPath path = new();
        path.Add(0, 0.5f);
        path.Add(0.5f, 0.5f);
        path.Add(0.5f, 1);
        path.Add(0.8f, 1);
        path.AddArc(0, 2.7f, 0.8f, 0, 90, 15);
        drawer.SetMaterial(MoDrawMaterials.MetalBlack);
        Revolution.Create(path).Render(drawer);
    }
}
