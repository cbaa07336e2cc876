/*
 * Models the three-armed Black Prow crank handle: flat 2D drawings for the plan and two
 * elevations, a 3D model, its colours and a carriage-width check. The three drawings are built
 * once into static fields and handed to every instance by the constructor. Render builds the solid
 * from a central hub and three arms set 120 degrees apart, each capped with a revolved knob.
 * Render stores the material it is given in the Material field before drawing, because RenderArm
 * and RenderCenter read that field rather than a parameter. RenderH switches the drawer to a fixed
 * black metal for the knobs.
 */
using System.Collections.Generic;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Utils.Core;
using Utils.Core3D;
using Utils.Model;

namespace Tortatia.Products.Shared
{
    public class HandleBlackProw : HandleAbstract
    {
        public const string Name = "HBP";

        /// <summary>
        /// Material the hub and arms are drawn with; it starts from an empty colour and is replaced
        /// on every Render call, so between calls it holds whatever the last Render passed in.
        /// </summary>
        protected Material3D Material = Material3D.GetFromColor(System.Drawing.Color.Empty, false, false);

        /// <summary>
        /// Built once when the class is first used and shared by reference, so every instance's
        /// HandlePlan, HandleElevA and HandleElevC point at the same three Component objects.
        /// </summary>
        private static readonly Component TopView = GetTopView();
        private static readonly Component SideView = GetSideView();
        private static readonly Component FrontView = GetFrontView();

        public HandleBlackProw()
        {
            HandlePlan = TopView;
            HandleElevA = FrontView;
            HandleElevC = SideView;
        }

        public override string Description()
        {
            return "Black Prow";
        }

        public override List<ColorDescription> GetColors()
        {
            return new List<ColorDescription> {ColorChart.Black, ColorChart.PureWhite, ColorChart.RubyRed};
        }

        public override float GetDepth()
        {
            return 4;
        }

        public override bool IsLockingPinIncluded()
        {
            // Always true, so HandleOptionProperty forces the lock-pin option on whenever this
            // type is chosen and HandleOptionControl disables its checkbox.
            return true;
        }

        public override void Render(IDrawer3D drawer, Material3D material)
        {
            // Must be stored before drawing: RenderCenter and RenderArm take their material from
            // this field, not from the argument.
            Material = material;

            drawer.BeginGroup();
            drawer.SetMaterial(material);
            RenderCenter(drawer);
            // The first arm points along +Y; each Rotate turns the frame a further 120 degrees
            // about Z, so the second and third arms land at 120 and 240 degrees. RenderArm
            // restores its own translation, so only these rotations accumulate.
            RenderArm(drawer, 9);
            drawer.Rotate(120, 0, 0, 1);
            RenderArm(drawer, 9);
            drawer.Rotate(120, 0, 0, 1);
            RenderArm(drawer, 9);
            drawer.EndGroup();
        }

        /// <summary>
        /// The handle's shape with the material it is placed with: the body of the blocks that the
        /// crank handles built on it insert.
        /// </summary>
        protected static void RenderSingle(IDrawer3D drawer)
        {
            var handle = new HandleBlackProw();
            handle.Render(drawer, handle.Material);
        }

        public override void Validate(Carriage carriage)
        {
            // The comparison includes the limit, so a carriage exactly 18 wide is rejected as
            // well. The check only adds an error message and does not stop anything else.
            if (carriage.GetCarriageWidth() <= 18)
            {
                MessageManager.Instance.AddError(Foundation.Globalization.GetText("You cannot use a standard Black Prow on a carriage <= 18\".  Use a Short Black Prow instead."));
            }
        }

        /// <summary>
        /// Front elevation: three arm outlines whose rounded tips sit 8.25 from the origin, 120
        /// degrees apart, plus the hub circles. The tip centres follow from that radius: 8.25 × cos
        /// 30° = 7.1447 and 8.25 × sin 30° = 4.125, giving (±7.1447, -4.125) and (0, 8.25).
        /// </summary>
        private static Component GetFrontView()
        {
            var component = new Component();

            var path = new SketchPath();
            path.Add(-2.085271f, 0.02653601f);
            path.Add(-7.677518f, -3.202149f);
            // The half-circle cap is centred on the arm's outward direction. This arm points at
            // 210 degrees, so the cap runs from 120 to 300; the right arm (330 degrees) uses 240
            // to 420 and the upright arm (90 degrees) uses 0 to 180.
            path.AddArc(-7.1447096f, -4.1250005f, 1.0656165f, 120f, 300f, 5f);
            path.Add(-6.611901f, -5.047851f);
            path.Add(-0.9329155f, -1.769087f);
            component.Add(new Polygon(path, System.Drawing.Color.Black, System.Drawing.Color.White));

            component.Add(new Arc(-6.183846f, -3.80468f, 1.109361f, 1.109361f, 120f, 300f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));

            component.Add(new Line(-1.623862f, -1.578027f, -2.178543f, -0.6172925f));
            component.Add(new Line(-2.178543f, -0.6172925f, -5.906505f, -2.769633f));
            component.Add(new Line(-5.351825f, -3.730367f, -1.623862f, -1.578027f));

            // These coordinates are the tip centre minus half the 1.6 size: -7.14471 - 0.8 =
            // -7.94471 and -4.125 - 0.8 = -4.925. The other two knob circles use the same offset
            // from their tips.
            component.Add(new Ellipse(-7.94471f, -4.925f, 1.6f, 1.6f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            path = new SketchPath();
            path.Add(0.9329155f, -1.769087f);
            path.Add(6.611901f, -5.047851f);
            path.AddArc(7.1447096f, -4.1250005f, 1.0656165f, 240f, 420f, 5f);
            path.Add(7.677518f, -3.202149f);
            path.Add(1.998532f, 0.07661495f);
            component.Add(new Polygon(path, System.Drawing.Color.Black, System.Drawing.Color.White));
            component.Add(new Arc(5.074485f, -3.80468f, 1.109361f, 1.109361f, 240f, 60, System.Drawing.Color.Black, System.Drawing.Color.Transparent));

            component.Add(new Line(2.178543f, -0.6172925f, 1.623862f, -1.578027f));
            component.Add(new Line(1.623862f, -1.578027f, 5.351825f, -3.730367f));
            component.Add(new Line(5.906505f, -2.769633f, 2.178543f, -0.6172925f));

            component.Add(new Ellipse(6.344709f, -4.925f, 1.6f, 1.6f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            path = new SketchPath();
            // Upright arm: a bar 2.13 wide (x ±1.065616) running from just above the hub at y 1.69
            // to the rounded tip centred at (0, 8.25).
            path.Add(1.065616f, 1.692472f);
            path.Add(1.065616f, 8.25f);
            path.AddArc(4.7683716E-07f, 8.249999f, 1.0656165f, 0f, 180f, 5f);
            path.Add(-1.065616f, 8.25f);
            path.Add(-1.065616f, 1.692472f);
            path.Add(-1.065616f, 1.692472f);
            path.Add(1.065616f, 1.692472f);
            component.Add(new Polygon(path, System.Drawing.Color.Black, System.Drawing.Color.White));

            component.Add(new Line(-0.5546804f, 2.19532f, 0.5546804f, 2.19532f));
            component.Add(new Line(0.5546804f, 2.19532f, 0.5546804f, 6.5f));
            component.Add(new Line(-0.5546804f, 6.5f, -0.5546804f, 2.19532f));

            component.Add(new Arc(-0.5546804f, 5.94532f, 1.109361f, 1.109361f, 0f, 180, System.Drawing.Color.Black, System.Drawing.Color.Transparent));

            component.Add(new Ellipse(-0.8f, 7.45f, 1.6f, 1.6f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            path = new SketchPath();
            // Outer hub disc of radius 2; the shapes after it add a small side notch and the
            // radius-1 inner ring.
            path.AddArc(0f, 0f, 2f, 0f, 360f, 5f);
            component.Add(new Polygon(path, System.Drawing.Color.Black, System.Drawing.Color.White));

            path = new SketchPath();
            path.Add(-1.418616f, 1.379454f);
            path.AddArc(-1.6364628f, 0.9639779f, 0.46912515f, 62.33056f, 237.7483f, 5f);
            path.Add(-1.886807f, 0.5672333f);
            path.Add(-0.9985203f, 0.05438065f);
            path.Add(-0.5273101f, 0.8496729f);
            component.Add(new Polygon(path, System.Drawing.Color.Black, System.Drawing.Color.White));

            path = new SketchPath();
            path.AddArc(0f, 0f, 1f, 0f, 360f, 5f);
            component.Add(new Polygon(path, System.Drawing.Color.Black, System.Drawing.Color.White));
            return component;
        }

        /// <summary>
        /// Side elevation made only of lines and arcs, so nothing in it is filled. It shows the arm
        /// body between x -1.21 and -0.46, the hub step near x -1.83 and -1.96, and two knobs
        /// reaching out to x -3.25 near the lower and upper arm ends.
        /// </summary>
        private static Component GetSideView()
        {
            var component = new Component();

            component.Add(new Line(-1.955896f, 0.6336598f, -1.955896f, -0.8526844f));
            component.Add(new Line(-1.999646f, -3.598568f, -1.205896f, -3.543063f));
            component.Add(new Line(-1.999646f, -4.901236f, -1.205896f, -4.95674f));
            component.Add(new Line(-1.999646f, 8.776432f, -1.205896f, 8.831937f));
            component.Add(new Line(-1.999646f, 7.473764f, -1.205896f, 7.41826f));
            component.Add(new Line(-1.830896f, -0.1249016f, -1.830896f, -2.004605f));
            component.Add(new Line(-1.830896f, 1.754801f, -1.830896f, -0.1249016f));
            component.Add(new Line(-1.205896f, 9.010557f, -1.205896f, -5.13536f));
            component.Add(new Line(-1.205896f, 1.59322f, -1.205896f, 1.638492f));
            component.Add(new Line(-1.205896f, -0.2397686f, -1.205896f, -0.2142711f));
            component.Add(new Line(-0.4558959f, 1.667728f, -0.4558959f, 9.190715f));
            component.Add(new Line(-0.4558959f, -5.315518f, -0.4558959f, 1.667728f));
            component.Add(new Arc(-1.205896f, -5.26036f, 0.25f, 0.25f, 180f, 265f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            component.Add(new Line(-1.830896f, -2.004605f, -1.205896f, -2.059285f));
            component.Add(new Line(-1.09179f, -5.259884f, -0.4558959f, -5.315518f));
            component.Add(new Line(-1.09179f, 9.135081f, -0.4558959f, 9.190715f));
            component.Add(new Arc(-1.205896f, 8.885557f, 0.25f, 0.25f, 95f, 180f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            component.Add(new Line(-1.830896f, 1.754801f, -1.205896f, 1.809482f));
            component.Add(new Line(-1.999646f, -3.945331f, -1.999646f, -3.485871f));
            component.Add(new Line(-1.999646f, -5.013932f, -1.999646f, -4.554472f));
            component.Add(new Arc(-4.003248f, -5.126009f, 1.752214f, 1.752214f, 98.03793f, 261.9621f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            component.Add(new Line(-3.249646f, -5.117402f, -3.249646f, -3.382402f));
            component.Add(new Line(-1.999646f, -3.485871f, -1.999646f, -3.382402f));
            component.Add(new Line(-1.999646f, -5.117402f, -1.999646f, -5.013932f));
            component.Add(new Line(-3.249646f, -3.382402f, -1.999646f, -3.382402f));
            component.Add(new Line(-3.249646f, -5.117402f, -1.999646f, -5.117402f));
            component.Add(new Line(-1.999646f, -4.554472f, -1.999646f, -3.945331f));
            component.Add(new Line(-1.999646f, -4.554472f, -3.249646f, -4.554472f));
            component.Add(new Line(-3.249646f, -3.945331f, -1.999646f, -3.945331f));
            component.Add(new Line(-1.999646f, 8.429669f, -1.999646f, 8.889129f));
            component.Add(new Line(-1.999646f, 7.361068f, -1.999646f, 7.820528f));
            component.Add(new Arc(-4f, 7.248454f, 1.753289f, 1.753289f, 98.28291f, 261.7171f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            component.Add(new Line(-1.999646f, 8.889129f, -1.999646f, 8.992599f));
            component.Add(new Line(-3.249646f, 7.257598f, -3.249646f, 8.992599f));
            component.Add(new Line(-1.999646f, 7.257598f, -1.999646f, 7.361068f));
            component.Add(new Line(-3.249646f, 8.992599f, -1.999646f, 8.992599f));
            component.Add(new Line(-3.249646f, 7.257598f, -1.999646f, 7.257598f));
            component.Add(new Line(-1.999646f, 7.820528f, -1.999646f, 8.429669f));
            component.Add(new Line(-1.999646f, 7.820528f, -3.249646f, 7.820528f));
            component.Add(new Line(-3.249646f, 8.429669f, -1.999646f, 8.429669f));
            component.Add(new Line(-1.955896f, 0.6336598f, -1.830896f, 0.6336598f));
            component.Add(new Line(-1.955896f, -0.8526844f, -1.830896f, -0.8526844f));
            component.Add(new Line(-0.4558959f, 0.3460534f, 1E-16f, 0.3460534f));
            component.Add(new Line(-1E-16f, -0.3460534f, -0.4558959f, -0.3460534f));
            component.Add(new Line(1E-16f, 0.3460534f, -1E-16f, -0.3460534f));
            return component;
        }

        /// <summary>
        /// Plan view, also drawn with lines and arcs only: the full span of the arms from x -8.21
        /// to 8.21, with three knob outlines below it, one per arm.
        /// </summary>
        private static Component GetTopView()
        {
            var component = new Component();

            component.Add(new Line(6.493376f, -2.00375f, 6.437871f, -1.21f));
            component.Add(new Line(7.796043f, -2.00375f, 7.851548f, -1.21f));
            component.Add(new Line(-7.794922f, -2.00375f, -7.851548f, -1.21f));
            component.Add(new Line(-6.493376f, -2.00375f, -6.437871f, -1.21f));
            component.Add(new Line(-0.651334f, -2.00375f, -0.7068384f, -1.21f));
            component.Add(new Line(0.651334f, -2.00375f, 0.7068384f, -1.21f));
            component.Add(new Arc(7.905169f, -1.21f, 0.25f, 0.25f, 270f, 355f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            component.Add(new Line(8.154693f, -1.095894f, 8.210326f, -0.46f));
            component.Add(new Line(-8.210326f, -0.46f, 8.210326f, -0.46f));
            component.Add(new Line(-1.934384f, -1.21f, -1.969873f, -1.21f));
            component.Add(new Line(8.030169f, -1.21f, -8.030169f, -1.21f));
            component.Add(new Line(-8.154693f, -1.095894f, -8.210326f, -0.46f));
            component.Add(new Arc(-8.155169f, -1.21f, 0.25f, 0.25f, 185f, 270f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            component.Add(new Arc(-8.004669f, -4.006169f, 1.71992f, 1.71992f, 187.1839f, 352.8161f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            // Each knob block is centred on a tip position from the front view: (-7.997919 +
            // -6.2915) / 2 = -7.1447, and the other two blocks centre on 7.1447 and 0.
            component.Add(new Line(-7.997919f, -3.25375f, -7.997919f, -2.00375f));
            component.Add(new Line(-6.2915f, -2.00375f, -7.997919f, -2.00375f));
            component.Add(new Line(-6.2915f, -3.25375f, -6.2915f, -2.00375f));
            component.Add(new Arc(6.268602f, -4.007352f, 1.752214f, 1.752214f, 188.0379f, 351.9621f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            component.Add(new Line(8.01221f, -2.00375f, 6.27721f, -2.00375f));
            component.Add(new Line(6.27721f, -3.25375f, 6.27721f, -2.00375f));
            component.Add(new Line(8.01221f, -3.25375f, 8.01221f, -2.00375f));
            component.Add(new Arc(-0.8761072f, -4.007352f, 1.752214f, 1.752214f, 188.0379f, 351.9621f, System.Drawing.Color.Black, System.Drawing.Color.Transparent));
            component.Add(new Line(-0.8675f, -3.25375f, -0.8675f, -2.00375f));
            component.Add(new Line(0.8675f, -2.00375f, -0.8675f, -2.00375f));
            component.Add(new Line(0.8675f, -3.25375f, 0.8675f, -2.00375f));
            component.Add(new Line(0.7068384f, -0.46f, 0.7068384f, 2E-16f));
            component.Add(new Line(-0.7068384f, -0.46f, -0.7068384f, 0f));
            component.Add(new Line(-0.7068384f, 0f, 0.7068384f, 2E-16f));
            return component;
        }

        /// <summary>
        /// Draws one arm along +Y in the current frame. The profile is 2 wide, its far end is a
        /// half circle of radius 1 centred at (0, armLength), and it is extruded 0.75 deep, with a
        /// knob placed at that centre. With armLength 9 the arm reaches y 10.
        /// </summary>
        private void RenderArm(IDrawer3D drawer, float armLength)
        {
            var path = new SketchPath();
            path.Add(-1, 0);
            path.Add(1, 0);
            path.AddArc(0, armLength, 1, 0, 180, 15);
            path.Add(-1, 0);
            // Needed on every arm because RenderH leaves the drawer set to black metal; without it
            // the second and third arms would take the knob's material.
            drawer.SetMaterial(Material);
            var e = Extrusion.Create(path, 0.75f);
            e.Render(drawer);

            // Save and Restore keep the knob's translation and tilt out of the frame, so the next
            // 120-degree rotation in Render turns about the hub and not about this arm's tip.
            drawer.Save();
            drawer.Translate(0, armLength, 0.5);
            drawer.Rotate(90, 1, 0, 0);
            RenderH(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Builds the hub from three extrusions in the arm material: a radius-2 disc 1.5 deep and a
        /// radius-1 disc 1.6 deep, both centred at (0, 0.5), and a radius-0.5 disc 0.5 deep at the
        /// origin.
        /// </summary>
        private void RenderCenter(IDrawer3D drawer)
        {
            drawer.SetMaterial(Material);

            var path = new SketchPath();
            path.AddArc(0, 0.5f, 2, 0, 360, 10);
            var e = Extrusion.Create(path, 1.5f);
            e.Render(drawer);

            path = new SketchPath();
            path.AddArc(0, 0.5f, 1, 0, 360, 10);
            e = Extrusion.Create(path, 1.6f);
            e.Render(drawer);

            path = new SketchPath();
            path.AddArc(0, 0, 0.5f, 0, 360, 10);
            e = Extrusion.Create(path, 0.5f);
            e.Render(drawer);
        }

        /// <summary>
        /// Revolves a stepped profile into the knob. It goes out to 0.5 at height 0.5, up to 1, and
        /// out to 0.8, then follows a quarter arc of radius 0.8 about (0, 2.7) that finishes at (0,
        /// 3.5) on the axis.
        /// </summary>
        private static void RenderH(IDrawer3D drawer)
        {
            var path = new SketchPath();
            path.Add(0, 0.5f);
            path.Add(0.5f, 0.5f);
            path.Add(0.5f, 1);
            path.Add(0.8f, 1);
            path.AddArc(0f, 2.7f, 0.8f, 0f, 90f, 15f);
            var e = Revolution.Create(path);

            // Knobs ignore the material passed to Render and always take this one, so a colour
            // choice changes only the hub and arms.
            drawer.SetMaterial(MoDrawMaterials.MetalBlack);
            e.Render(drawer);
        }
    }
}
