/*
 * Models a configurable curved run of trapezoidal bays and turns its settings into a plan
 * footprint, a 3D model, a 2D plan, a front elevation and a parts list. Every computation reads
 * the public configuration fields when it runs. InitializeZone builds Zone from trigonometric sums
 * over SectionsCount and CurveType, and ShowProperties re-runs it after the dialog saves. The 3D
 * and plan paths share one transform chain: each section after the first begins by translating and
 * rotating the drawer, so later sections are placed in the frame left by the one before. Calculate
 * then calls the part-list helpers in a fixed order.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Platform;
using Foundation.Drawing3D;
using Foundation.Windows;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.HybriaCurve;
using Tortatia.Products.Shared;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Utils.Core;

namespace Tortatia.Products.HybriaCurve
{
    public class HybriaCurveSystem : CoreSystem
    {

        /// <summary>
        /// Switches the unit between two size sets: widths 36/42, depth 12/24, offset 3/6 and
        /// back-panel offset 0/3. It also doubles several part-list counts.
        /// </summary>
        public bool DoubleFace;
        /// <summary>
        /// Stays 0 until the properties dialog or a caller sets it. The zone, render and part-list
        /// methods all read it directly.
        /// </summary>
        public int SectionsCount = 0;
        public int Tiers;
        public enum CurveTypeEnum { Concave, Convex, S_Shaped }
        public CurveTypeEnum CurveType;
        public enum PanelsEnum { Plain, Perfortated, NoPanel }
        public PanelsEnum EndPanels;
        public enum TopsEnum { Steel, WoodBracketsOnly }
        public TopsEnum Tops;

        public PanelsEnum BackPanels;
        public enum WheelsEnum { NoWheels, SwivelNoLock, SwivelLock }
        public WheelsEnum Wheels;

        /// <summary>
        /// In both modes ExternalWidth equals InternalWidth plus 2·OffsetWidth (3+30+3 = 36, 6+30+6
        /// = 42), which is the trapezoid that RenderShelfs and DrawShelfs build.
        /// </summary>
        public float ExternalWidth => DoubleFace ? 42 : 36;
        public float ShelfDepth => DoubleFace ? 24 : 12;
        public float OffsetWidth => DoubleFace ? 6 : 3;
        private const float InternalWidth = 30;
        /// <summary>
        /// tan(14.036°) ≈ 0.25, the same ratio as OffsetWidth to ShelfDepth in both modes (3/12,
        /// 6/24). Rotating by this angle therefore lines a panel up with the slanted side of the
        /// shelf polygon.
        /// </summary>
        private const float OffsetAngle = 14.036f;
        private const float TopPanelDepth = 1f;
        private const float ShelfHeight = 0.75f;
        private const float BackPanelDepth = 0.6666667f;
        public const float KickStripHeight = 3.265f;
        private const float KickStripDepth = 0.5f;
        private const float EndPanelDepth = 2f;
        private const float InBetweenPanelDepth = 1.5f;
        /// <summary>
        /// Length of that slanted side: √(12²+3²) ≈ 12.369 single-face and √(24²+6²) ≈ 24.739
        /// double-face. End and in-between panels use it as their length.
        /// </summary>
        public float DiagonalLength => (float)(Math.Sqrt(Math.Pow(ShelfDepth, 2) + Math.Pow(OffsetWidth, 2)));
        public float BackPanelOffset => DoubleFace ? 3f : 0f;
        private const float WheelHeight = 6.15f;
        /// <summary>
        /// Gives 4.65 single-face and 4.35 double-face. RenderWheels uses it to set back the second
        /// wheel from the back edge.
        /// </summary>
        public float WheelOffset => 4.65f - (DoubleFace ? .3f : 0);

        public string ExternalColor;
        private Material3D ExternalMaterial => ColorChart.GetMaterial(ExternalColor);
        public string InternalColor;
        private Material3D InternalMaterial => ColorChart.GetMaterial(InternalColor);

        public string KickstripColorChoice;
        /// <summary>
        /// Only the exact string "INTERNALCOLOR" picks the internal finish. Any other value,
        /// including null, falls back to the external one. KickstripColor below applies the same
        /// rule for part-list colours.
        /// </summary>
        private Material3D KickstripMaterial => KickstripColorChoice == "INTERNALCOLOR" ? InternalMaterial : ExternalMaterial;
        private string KickstripColor => KickstripColorChoice == "INTERNALCOLOR" ? InternalColor : ExternalColor;

        /// <summary>
        /// These four properties are static, so every instance shares them, and each constructor
        /// call replaces them with new, not-yet-loaded lazies.
        /// </summary>
        public static AsyncLazy<IDrawable3D> Wheel3D { get; set; }
        public static AsyncLazy<IDrawable2D> Wheel2D { get; set; }
        public static AsyncLazy<IDrawable2D> BackPanelPerforatedLower2D { get; set; }
        public static AsyncLazy<IDrawable2D> BackPanelPerforatedMiddle2D { get; set; }


        /// <summary>
        /// The lambdas only run when a lazy's Value is first read, so constructing the object does
        /// not parse the embedded STEP/DWG streams.
        /// </summary>
        public HybriaCurveSystem() : base()
        {

            Wheel3D = new AsyncLazy<IDrawable3D>(() =>
            {
                return Factory.LoadSTEP(new MemoryStream(TortatiaResources.D26_303_001));
            });
            Wheel2D = new AsyncLazy<IDrawable2D>(() =>
            {
                return Factory.LoadDWG(new MemoryStream(TortatiaResources.Hybria_Wheel_DWG));
            });
            BackPanelPerforatedLower2D = new AsyncLazy<IDrawable2D>(() =>
            {
                return Factory.LoadDWG(new MemoryStream(TortatiaResources.HybriaCurveLowerPerforated_10inch));
            });
            BackPanelPerforatedMiddle2D = new AsyncLazy<IDrawable2D>(() =>
            {
                return Factory.LoadDWG(new MemoryStream(TortatiaResources.HybriaCurveMiddlePerforated_1inch));
            });

            // Defaults are Height 24 and two tiers. With SectionsCount still 0, the zone and part
            // list come out with no sections.
            Height = 24f;
            Tiers = 2;

            this.ElevationUtility = new DefaultElevationUtility(this);
        }

        /// <summary>
        /// Zone always starts at the origin. A dimension falls back to 150 only when the computed
        /// value is exactly zero, not when it is negative or tiny.
        /// </summary>
        protected override void InitializeZone(bool doConfigure = false)
        {
            var width = PrepareWidthZone();
            var depth = PrepareDepthZone();
            var newZone = new RectangleF(0, 0, width, depth);
            if (newZone.Width.Equals(0))
                newZone.Width = 150;

            if (newZone.Height.Equals(0))
                newZone.Height = 150;

            Zone = newZone;
        }

        /// <summary>
        /// Sums the projection of each segment of the curve onto the width axis. cos(|90−a|) equals
        /// sin a because cosine is even, so the branch inside each CosDeg gives the same value
        /// either way. Example, two single-face convex sections: 12 + 2·sin(42.108°) 1.341 +
        /// 1.5·sin(14.036°) 0.364 + 30·sin(28.072°) 14.118 ≈ 27.82.
        /// </summary>
        private float PrepareWidthZone()
        {
            float curveLength = 0;

            switch (CurveType)
            {
                case CurveTypeEnum.Convex:    // Convex
                case CurveTypeEnum.Concave:    // Concave
                    // Below four sections the run starts with a full ShelfDepth and uses the
                    // InternalWidth of each bay. From four sections on it drops that start and
                    // uses ExternalWidth instead.
                    curveLength += SectionsCount < 4 ? ShelfDepth : 0;

                    for (int iSection = 1; iSection < SectionsCount; iSection++)
                    {
                        // Only the final joint adds the end panel's 2-unit thickness, tilted one
                        // step further (2i+1 half-angles).
                        if (iSection == SectionsCount - 1)
                            curveLength += 2F * (float)MathHelper.CosDeg(OffsetAngle * (iSection * 2 + 1) > 90 ? OffsetAngle * (iSection * 2 + 1) - 90 : 90 - OffsetAngle * (iSection * 2 + 1));

                        curveLength += InBetweenPanelDepth * (float)MathHelper.CosDeg(OffsetAngle * (iSection * 2 - 1) > 90 ? OffsetAngle * (iSection * 2 - 1) - 90 : 90 - OffsetAngle * (iSection * 2 - 1));
                        curveLength += (SectionsCount < 4 ? InternalWidth : ExternalWidth) * (float)MathHelper.CosDeg(OffsetAngle * (iSection * 2) > 90 ? OffsetAngle * (iSection * 2) - 90 : 90 - OffsetAngle * (iSection * 2));

                    }
                    break;

                case CurveTypeEnum.S_Shaped:
                    // The run is split in half with integer division. The first half bends one way
                    // using ExternalWidth, the middle joint is added once, and the second half is
                    // walked back down using InternalWidth before adding the final ShelfDepth.
                    for (int iSection = 1; iSection < SectionsCount / 2; iSection++)
                    {
                        curveLength += InBetweenPanelDepth * (float)MathHelper.CosDeg(90 - OffsetAngle * (iSection * 2 - 1));
                        curveLength += ExternalWidth * (float)MathHelper.CosDeg(90 - OffsetAngle * (iSection * 2));
                    }
                    // InBetweenPanelDepth / cos(OffsetAngle) is the panel thickness measured along
                    // its slant. It is projected at the tilt reached after the first half.
                    curveLength += InBetweenPanelDepth / (float)MathHelper.CosDeg(OffsetAngle) * (float)MathHelper.CosDeg(90 - OffsetAngle * (SectionsCount / 2 - 1) * 2);

                    for (int iSection = (SectionsCount / 2) - 1; iSection > 0; iSection--)
                    {
                        curveLength += InternalWidth * (float)MathHelper.CosDeg(90 - OffsetAngle * (iSection * 2));
                        curveLength += InBetweenPanelDepth * (float)MathHelper.CosDeg(90 - OffsetAngle * (iSection * 2 - 1));
                    }

                    curveLength += ShelfDepth;
                    break;
            }
            return curveLength;
        }
        /// <summary>
        /// Same walk as PrepareWidthZone with sines, so it sums each segment's extent along the
        /// depth axis.
        /// </summary>
        private float PrepareDepthZone()
        {
            float curveLength = 0;
            switch (CurveType)
            {
                case CurveTypeEnum.Convex:    // Convex
                case CurveTypeEnum.Concave:    // Concave
                    // 2·sin(90° − 14.036°) ≈ 1.940, the end panel's thickness projected on this
                    // axis. It is the same 1.94 shift that RenderCompleteHybria and DrawPlan apply
                    // after drawing the first end panel.
                    curveLength += 2F * (float)MathHelper.SinDeg(90 - OffsetAngle); ;
                    curveLength += ExternalWidth;
                    for (int iSection = 1; iSection < SectionsCount; iSection++)
                    {
                        // The tilt passes 90° once (2i−1)·14.036 > 90, that is from i = 4. Joints
                        // from the fourth onward therefore add nothing to the depth.
                        if (OffsetAngle * (iSection * 2 - 1) > 90)
                            break;
                        curveLength += InBetweenPanelDepth * (float)MathHelper.SinDeg(90 - OffsetAngle * (iSection * 2 - 1));
                        curveLength += ExternalWidth * (float)MathHelper.SinDeg(90 - OffsetAngle * (iSection * 2));

                        // 5·14.036 = 70.18 is under 90 but 7·14.036 = 98.25 is not, so this
                        // end-panel term is only added when the last joint index is 1 or 2.
                        if (iSection == SectionsCount - 1 && OffsetAngle * (iSection * 2 + 1) < 90)
                            curveLength += 2F * (float)MathHelper.SinDeg(90 - OffsetAngle * (iSection * 2 + 1));
                    }
                    break;
                case CurveTypeEnum.S_Shaped:
                    curveLength += 2F * (float)MathHelper.SinDeg(90 - OffsetAngle);
                    curveLength += ExternalWidth;

                    for (int iSection = 1; iSection < SectionsCount / 2; iSection++)
                    {
                        curveLength += InBetweenPanelDepth * (float)MathHelper.SinDeg(90 - OffsetAngle * (iSection * 2 - 1));
                        curveLength += ExternalWidth * (float)MathHelper.SinDeg(90 - OffsetAngle * (iSection * 2));
                    }
                    curveLength += InBetweenPanelDepth / (float)MathHelper.CosDeg(OffsetAngle) * (float)MathHelper.SinDeg(90 - OffsetAngle * (SectionsCount / 2 - 1) * 2);

                    for (int iSection = (SectionsCount / 2) - 1; iSection > 0 ; iSection--)
                    {
                        curveLength += InternalWidth * (float)MathHelper.SinDeg(90 - OffsetAngle * (iSection * 2));
                        curveLength += InBetweenPanelDepth * (float)MathHelper.SinDeg(90 - OffsetAngle * (iSection * 2 - 1));
                    }

                    // Closes the far end: the last bay's front edge minus one side offset, plus
                    // the far end panel's projected thickness.
                    curveLength += ExternalWidth - OffsetWidth;
                    curveLength += 2F * (float)MathHelper.SinDeg(90 - OffsetAngle);

                    break;
            }
            return curveLength;
        }

        /// <summary>
        /// The size comes from ComputeElevationBounds, which reads only this system's own fields.
        /// </summary>
        public RectangleF GetElevationFullSize(Section section)
        {
            return GetElevationSize(new SectionElevationContext(section));
        }

        public override RectangleF GetElevationSize(ElevationContext context)
        {
            return ComputeElevationBounds();
        }

        private RectangleF ComputeElevationBounds()
        {
            // Read on each call, so DoubleFace, SectionsCount and Height changed after construction
            // count; the constants above 3 sections switch between single- and double-face values.
            var elevationWidth = SectionsCount > 3
                ? 0.3638f
                    + (DoubleFace ? 19.7644f : 16.9409f)
                    + 1.0058f
                    + (DoubleFace ? 34.8785f : 29.89585f)
                    + 1.4111f
                    + (DoubleFace ? 41.7862f : 35.8167f)
                    + 1.97929f
                : ShelfDepth
                    + 0.3638f
                    + 14.117f
                    + 1.006f
                    + 24.913f
                    + 1.88152f;

            // X and Y stay 0. Height is the configured Height alone; no wheel height is added
            // here.
            return new RectangleF
            {
                Width = elevationWidth,
                Height = Height,
            };
        }

        /// <summary>
        /// Hit-testing and selection shape for the system: the object's path sized to the current
        /// Zone, unioned into an emptied region.
        /// </summary>
        public override Region GetRegion(Foundation.Canvas.Object2D system)
        {
            var region = new Region();
            region.MakeEmpty();
            region.Union(system.GetPath(0,0,Zone.Width, Zone.Height));
            return region;
        }

        #region Rendering 3D
        /// <summary>
        /// Everything runs inside one Save/Restore, so the many transforms the sections leave
        /// behind do not leak to the caller. With wheels, the whole unit is first raised by
        /// WheelHeight.
        /// </summary>
        private void RenderCompleteHybria(IDrawer3D drawer)
        {
            drawer.Save();
            if (Wheels != WheelsEnum.NoWheels) drawer.Translate(0, 0, WheelHeight);
            RenderFirstEndPanel(drawer);
            drawer.Translate(0.00, 1.9400, 0.00);    //Move origin to desired starting position.

            // The first section skips the in-between panel. Every later call starts with one, and
            // that is what advances and turns the frame.
            RenderSectionHybria(drawer, true);
            switch (CurveType)
            {
                case CurveTypeEnum.Concave:
                case CurveTypeEnum.Convex:

                    for (var iSection = 0; iSection < SectionsCount - 1; iSection++)
                        RenderSectionHybria(drawer);

                    break;
                case CurveTypeEnum.S_Shaped:

                    for (var iSection = 0; iSection < SectionsCount / 2 - 1; iSection++)
                        RenderSectionHybria(drawer);

                    // Two half-turns with a 4-unit shift between them form the middle joint.
                    // Scale(−1,1,1) then mirrors the frame, so the same −OffsetAngle rotations in
                    // the second half bend the run the other way. Example: four sections render 1
                    // + 1, then 2 mirrored.
                    drawer.Rotate(-OffsetAngle, 0, 0, 1);
                    drawer.Translate(4, 0, 0);
                    drawer.Rotate(-OffsetAngle, 0, 0, 1);
                    drawer.Scale(-1, 1, 1);

                    for (var iSection = 0; iSection < SectionsCount / 2; iSection++)
                        RenderSectionHybria(drawer);

                    break;
            }

            // The frame now sits at the start of the last section, so this panel closes that
            // section's far edge.
            RenderLastEndPanel(drawer);

            if (Wheels != WheelsEnum.NoWheels)
            {
                // Moves to the far end panel and turns two half-angles so one more wheel pair sits
                // under it. The sections' own pairs cover only their near sides.
                drawer.Translate(0.25, ExternalWidth + 0.9, 0);
                drawer.Rotate(-OffsetAngle * 2, 0, 0, 1);
                RenderWheels(drawer, true);
            }

            drawer.Restore();
        }
        /// <summary>
        /// Order matters: RenderInBetweenPanels must run first because it moves the frame that
        /// every following part is drawn in.
        /// </summary>
        private void RenderSectionHybria(IDrawer3D drawer, bool firstSection = false)
        {
            if (!firstSection)
                RenderInBetweenPanels(drawer);

            RenderShelfs(drawer);
            RenderTop(drawer);
            RenderBackPanel(drawer);
            RenderKickstrip(drawer);

            if (Wheels != WheelsEnum.NoWheels)
                RenderWheels(drawer, firstSection);
        }

        /// <summary>
        /// SetOrigin places and turns the panel by +OffsetAngle so it lies along the first bay's
        /// slanted side. Save/Restore keeps this out of the shared chain.
        /// </summary>
        private void RenderFirstEndPanel(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(ExternalMaterial);
            drawer.SetOrigin(0.485D, 0.0D, 0.0D, 0, 0, OffsetAngle);
            drawer.DrawCube(DiagonalLength, EndPanelDepth, Height);
            drawer.Restore();
        }
        private void RenderLastEndPanel(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(ExternalMaterial);
            drawer.Translate(0.00, ExternalWidth, 0.00);
            drawer.Rotate(-OffsetAngle, 0, 0, 1);
            drawer.DrawCube(DiagonalLength, EndPanelDepth, Height);
            drawer.Restore();
        }
        /// <summary>
        /// The transforms here are deliberately outside Save/Restore. The frame moves to the bay's
        /// far edge, turns −OffsetAngle, draws the panel, steps over its 1.5 thickness and turns
        /// again. That is 2·14.036 ≈ 28.07° per section, which is what bends the run.
        /// </summary>
        private void RenderInBetweenPanels(IDrawer3D drawer)
        {
            drawer.Translate(0.00, ExternalWidth, 0.00);
            drawer.Rotate(-OffsetAngle, 0, 0, 1);

            drawer.Save();
            drawer.SetMaterial(InternalMaterial);
            drawer.DrawCube(DiagonalLength, InBetweenPanelDepth, Height);
            drawer.Restore();
            drawer.Translate(0.00, InBetweenPanelDepth, 0);
            drawer.Rotate(-OffsetAngle, 0, 0, 1);

        }
        /// <summary>
        /// Shelves sit above the kickstrip and are spaced evenly over the rest of the height. With
        /// Height 24 and two tiers, spacing is (24 − 3.265)/2 = 10.3675, so shelves start at z
        /// 3.265 and 13.6325.
        /// </summary>
        private void RenderShelfs(IDrawer3D drawer)
        {
            var tierSpacing = (Height - KickStripHeight) / Tiers;
            // Trapezoid with the ExternalWidth edge at x = 0 and the InternalWidth edge at x =
            // ShelfDepth, inset by OffsetWidth on each side.
            var firstCurvePannel = new[] {
                new Vertex3( 0.00, 0.00),
                new Vertex3( ShelfDepth,  OffsetWidth),
                new Vertex3( ShelfDepth,  OffsetWidth + InternalWidth),
                new Vertex3( 0.00, ExternalWidth)
            };

            drawer.Save();
            drawer.SetMaterial(InternalMaterial);
            drawer.Translate(0, 0, KickStripHeight);
            for (int iShelfTier = 0; iShelfTier < Tiers; iShelfTier++)
            {
                drawer.DrawExtrusion(firstCurvePannel, ShelfHeight);
                drawer.Translate(0, 0, tierSpacing);
            }
            drawer.Restore();
        }
        /// <summary>
        /// Wood-bracket tops add no solid. A steel top is a TopPanelDepth-thick slab of the shelf
        /// outline whose upper face sits at Height.
        /// </summary>
        private void RenderTop(IDrawer3D drawer)
        {
            if (Tops == TopsEnum.WoodBracketsOnly)
                return;
            var firstCurvePannel = new[] {
                new Vertex3( 0.00, 0.00),
                new Vertex3( ShelfDepth,  OffsetWidth),
                new Vertex3( ShelfDepth,  OffsetWidth + InternalWidth),
                new Vertex3( 0.00, ExternalWidth)
            };

            drawer.Save();
            drawer.SetMaterial(ExternalMaterial);
            drawer.Translate(0, 0, Height - TopPanelDepth);
            drawer.DrawExtrusion(firstCurvePannel, TopPanelDepth);
            drawer.Restore();
        }
        /// <summary>
        /// Concave and S-shaped units put the panel at x = ShelfDepth − 12 (0 single, 12 double)
        /// across ExternalWidth less both offsets, which gives 36 in both modes. Convex units put
        /// it at the back edge across InternalWidth, which gives 30 single or 24 double. Its height
        /// stops below the top slab.
        /// </summary>
        private void RenderBackPanel(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(ExternalMaterial);

            switch (CurveType)
            {
                case CurveTypeEnum.Concave:    // Concave
                case CurveTypeEnum.S_Shaped:
                    drawer.Translate(ShelfDepth - 12, BackPanelOffset, 0);
                    drawer.DrawCube(BackPanelDepth, ExternalWidth - BackPanelOffset * 2, Height - TopPanelDepth);
                    break;
                case CurveTypeEnum.Convex:    // Convex
                    drawer.Translate(ShelfDepth - BackPanelDepth, OffsetWidth, 0);
                    drawer.DrawCube(BackPanelDepth, InternalWidth - BackPanelOffset * 2, Height - TopPanelDepth);
                    break;
            }

            drawer.Restore();
        }
        /// <summary>
        /// Both strips appear on double-face units. Single-face convex units get only the front
        /// strip along x = 0, and concave units only the back strip, which is 30 long and starts
        /// OffsetWidth in.
        /// </summary>
        private void RenderKickstrip(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(KickstripMaterial);
            if (DoubleFace || CurveType == CurveTypeEnum.Convex)
                drawer.DrawCube(KickStripDepth, ExternalWidth, KickStripHeight);

            drawer.Translate(ShelfDepth - KickStripDepth, OffsetWidth, 00.00);

            if (DoubleFace || CurveType == CurveTypeEnum.Concave)
                drawer.DrawCube(KickStripDepth, 30, KickStripHeight);
            drawer.Restore();
        }
        /// <summary>
        /// Draws two wheels per call. The second is turned 180° about Y and moved back by
        /// ShelfDepth − WheelOffset. The ?. operators skip drawing when the property or its loaded
        /// value is null.
        /// </summary>
        private void RenderWheels(IDrawer3D drawer, bool firstSection = false)
        {
            drawer.Save();

            drawer.Rotate(OffsetAngle, 0, 0, 1);
            drawer.SetOrigin(2.5, -1.4, -0.5, 90, 0, 180);
            Wheel3D?.Value?.Render(drawer);

            drawer.Rotate(180, 0, 1, 0);
            drawer.Translate(ShelfDepth - WheelOffset, 0, -1.3);
            Wheel3D?.Value?.Render(drawer);

            drawer.Restore();
        }

        #endregion


        /// <summary>
        /// Each helper appends its own lines to the same BOM. The order here is only the order the
        /// lines are added in.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            CalculateFrames(quote);
            CalculateShelfs(quote);
            CalculateTops(quote);
            CalculateBackPanels(quote);
            CalculateEndPanels(quote);
            CalculateWheels(quote);
            CalculateKickstrips(quote);
            CalculateAnchors(quote);
        }

        /// <summary>
        /// One frame per section boundary, doubled for double-face. Example: three double-face
        /// sections give (3+1)·2 = 8.
        /// </summary>
        private void CalculateFrames(BOM quote)
        {
            var count = (SectionsCount + 1);
            if (DoubleFace) count *= 2;
            quote.AddProduct(count, BOM.Format("HYBC.WFRAME.{0:00}.{1:0000_8TH}", 12f, Height), "", InternalColor);
        }
        /// <summary>
        /// One shelf per tier per section. Double-face units add a second part per tier and section
        /// on top of the first.
        /// </summary>
        private void CalculateShelfs(BOM quote)
        {
            quote.AddProduct(Tiers * SectionsCount, "HYBC.260.000.360.120", "", InternalColor);

            if (DoubleFace)
                quote.AddProduct(Tiers * SectionsCount, "HYBC.260.000.434.120", "", InternalColor);
        }
        /// <summary>
        /// Wood-bracket tops give 2 uncoloured brackets per section single-face or 4 double-face,
        /// and no top panels. Steel tops give one coloured top per section.
        /// </summary>
        private void CalculateTops(BOM quote)
        {
            var count = DoubleFace ? 4 : 2;
            if (Tops == TopsEnum.WoodBracketsOnly)
            {
                quote.AddProduct(count * SectionsCount, "HYBC.250.024.120.02");
                return;
            }

            if (DoubleFace)
                quote.AddProduct(SectionsCount, "HYBC.250.010.360.260", "", ExternalColor);
            else if (!DoubleFace)
                quote.AddProduct(SectionsCount, "HYBC.250.000.360.130", "", ExternalColor);
        }
        /// <summary>
        /// The double-face extra part is added whatever BackPanels says. The per-section panel part
        /// depends on convex versus other curve types and on Plain versus perforated. NoPanel adds
        /// none.
        /// </summary>
        private void CalculateBackPanels(BOM quote)
        {
            if (DoubleFace)
                quote.AddProduct(SectionsCount + 1, "HYBC.HWFRBPDF");

            if (CurveType == CurveTypeEnum.Convex)
            {
                switch (BackPanels)
                {
                    case PanelsEnum.Plain:
                        quote.AddProduct(SectionsCount, BOM.Format("HYBC.280.004.360.{0:0000_8TH}", Height), "", ExternalColor);
                        break;
                    case PanelsEnum.Perfortated:
                        quote.AddProduct(SectionsCount, BOM.Format("HYBC.280.003.300.{0:0000_8TH}", Height), "", ExternalColor);
                        break;
                }
            }
            else
            {
                switch (BackPanels)
                {
                    case PanelsEnum.Plain:
                        quote.AddProduct(SectionsCount, BOM.Format("HYBC.280.000.360.{0:0000_8TH}", Height), "", ExternalColor);
                        break;
                    case PanelsEnum.Perfortated:
                        quote.AddProduct(SectionsCount, BOM.Format("HYBC.280.002.360.{0:0000_8TH}", Height), "", ExternalColor);
                        break;
                }
            }
        }
        /// <summary>
        /// Always exactly two end panels, coded with width 13 or 26 and height Height + 1. NoPanel
        /// adds nothing.
        /// </summary>
        private void CalculateEndPanels(BOM quote)
        {
            switch (EndPanels)
            {
                case PanelsEnum.Plain:
                    if (!DoubleFace)
                    {
                        quote.AddProduct(2, BOM.Format("HYBC.240.001.{0:8TH}.{1:0000_8TH}", 13f, Height + 1), "", ExternalColor);
                        return;
                    }
                    else if (DoubleFace)
                    {
                        quote.AddProduct(2, BOM.Format("HYBC.240.000.{0:8TH}.{1:0000_8TH}", 26f, Height + 1), "", ExternalColor);
                        return;
                    }
                    break;

                case PanelsEnum.Perfortated:
                    if (!DoubleFace)
                    {
                        quote.AddProduct(2, BOM.Format("HYBC.240.055.{0:8TH}.{1:0000_8TH}", 13f, Height + 1), "", ExternalColor);
                        return;
                    }
                    else if (DoubleFace)
                    {
                        quote.AddProduct(2, BOM.Format("HYBC.240.005.{0:8TH}.{1:0000_8TH}", 26f, Height + 1), "", ExternalColor);
                        return;
                    }
                    break;

            }
        }
        /// <summary>
        /// Both swivel options total SectionsCount + 1 wheels; the locking option swaps two of them
        /// for the locking part. Example with three sections: 4 plain wheels, 2 + 2 with locks, or
        /// 8 glides without wheels.
        /// </summary>
        private void CalculateWheels(BOM quote)
        {
            switch (Wheels)
            {
                case WheelsEnum.SwivelNoLock:
                    quote.AddProduct(SectionsCount + 1, "HYBC.SW.01");
                    break;
                case WheelsEnum.SwivelLock:
                    quote.AddProduct(SectionsCount - 1, "HYBC.SW.01");
                    quote.AddProduct(2, "HYBC.SWL.02"); // always both sides
                    break;
                case WheelsEnum.NoWheels:
                    quote.AddProduct(2 * (SectionsCount + 1), "QS.ZGLIDE");
                    break;
            }
        }
        /// <summary>
        /// Double-face units take both kickstrip parts per section and stop there. Single-face
        /// concave and convex units each take a different part.
        /// </summary>
        private void CalculateKickstrips(BOM quote)
        {
            if (DoubleFace)
            {
                quote.AddProduct(SectionsCount, "HYBC.220.000.03.360.120", "", KickstripColor);
                quote.AddProduct(SectionsCount, "HYBC.220.020.03.360.120", "", KickstripColor);
                return;
            }
            switch (CurveType)
            {
                case CurveTypeEnum.Concave:
                    quote.AddProduct(SectionsCount, "HYBC.220.000.03.360.120", "", KickstripColor);
                    break;
                case CurveTypeEnum.Convex:
                    quote.AddProduct(SectionsCount, "HYBC.220.020.03.284.120", "", KickstripColor);
                    break;
            }

        }
        /// <summary>
        /// Zones 1–2 add a fixed 2 anchors (4 double-face). Zones 3–4 add one per frame line,
        /// SectionsCount + 1, doubled for double-face. Any other zone value adds none.
        /// </summary>
        private void CalculateAnchors(BOM quote)
        {
            switch (SeismicZone.Value)
            {
                case int n when (n == 1 || n == 2):
                    if (DoubleFace) quote.AddProduct(4, "QS.SKP.04");
                    else quote.AddProduct(2, "QS.SKP.04");
                    break;
                case int n when (n == 3 || n == 4):
                    if (DoubleFace) quote.AddProduct(2 * (SectionsCount + 1), "QS.SKP.04");
                    else quote.AddProduct(SectionsCount + 1, "QS.SKP.04");
                    break;
                default:
                    break;

            }
        }


        /// <summary>
        /// Puts the name 5.5 right of X and 5.5 above the bottom edge of the rectangle taken from
        /// GetZone.
        /// </summary>
        private void DrawName(Foundation.Canvas.IGraphics2D drawer)
        {
            var size = GenericService.Get(GetZone());
            DrawName(drawer, X + 5.5f, size.Y + size.Height - 5.5f);
        }

        #region Drawing 2D Plan
        /// <summary>
        /// Dimensions come first, outside the Save/Restore. The body then mirrors
        /// RenderCompleteHybria without the wheel lift, so the plan and 3D model follow the same
        /// transform chain.
        /// </summary>
        protected override void DrawPlan(Foundation.Canvas.IGraphics2D drawer)
        {
            DrawName(drawer);
            GetAnnotationManager().Annotations().DimFullWidth.DrawHorizonal(drawer, new PointF(Zone.X, 2), Zone.Width, -7);
            GetAnnotationManager().Annotations().DimFullLength.DrawVertical(drawer, new PointF(0.5f, Zone.Y), Zone.Height, -5.5f, 0f);

            drawer.Save();
            DrawFirstEndPanel(drawer);
            // The same 1.94 offset that PrepareDepthZone counts as the first end panel's projected
            // thickness.
            drawer.Translate(0, 1.9400f); //Move origin to desired starting position.

            DrawSectionHybria(drawer, true);
            switch (CurveType)
            {
                case CurveTypeEnum.Concave:
                case CurveTypeEnum.Convex:

                    for (var iSection = 0; iSection < SectionsCount - 1; iSection++)
                        DrawSectionHybria(drawer);

                    break;
                case CurveTypeEnum.S_Shaped:

                    for (var iSection = 0; iSection < SectionsCount / 2 - 1; iSection++)
                        DrawSectionHybria(drawer);

                    // Same middle joint and mirror as the 3D S-shape path. Any change to one must
                    // be matched in the other, or the plan and model will disagree.
                    drawer.Rotate(-OffsetAngle);
                    drawer.Translate(4, 0);
                    drawer.Rotate(-OffsetAngle);
                    drawer.Scale(-1, 1);

                    for (var iSection = 0; iSection < SectionsCount / 2; iSection++)
                        DrawSectionHybria(drawer);

                    break;
            }

            DrawLastEndPanel(drawer);

            drawer.Restore();
        }
        private void DrawFirstEndPanel(Foundation.Canvas.IGraphics2D drawer)
        {
            drawer.Save();
            drawer.TranslateRotate(0.485f, 0, OffsetAngle);
            drawer.DrawRectangle(0, 0, DiagonalLength, EndPanelDepth);

            drawer.Restore();
        }
        /// <summary>
        /// Like the 3D section: later sections start with the in-between panel, which moves the
        /// frame before the outlines are drawn.
        /// </summary>
        private void DrawSectionHybria(Foundation.Canvas.IGraphics2D drawer, bool firstSection = false)
        {
            if (!firstSection)
                DrawInBetweenPanels(drawer);

            DrawShelfs(drawer);
            DrawBackPanel(drawer);
            DrawTopShelf(drawer);
        }
        /// <summary>
        /// Leaves the frame translated and turned by two half-angles on purpose, exactly like
        /// RenderInBetweenPanels.
        /// </summary>
        private void DrawInBetweenPanels(Foundation.Canvas.IGraphics2D drawer)
        {
            drawer.Translate(0.00f, ExternalWidth);
            drawer.Rotate(-OffsetAngle);
            drawer.DrawRectangle(0, 0, DiagonalLength, InBetweenPanelDepth);
            drawer.Translate(0, InBetweenPanelDepth);
            drawer.Rotate(-OffsetAngle);

        }
        private void DrawShelfs(Foundation.Canvas.IGraphics2D drawer)
        {
            GenericCollection<PointF> collection = new GenericCollection<PointF>
            {
                new PointF(0f, 0 ),
                new PointF(ShelfDepth,OffsetWidth ),
                new PointF(ShelfDepth,OffsetWidth + InternalWidth ),
                new PointF(0, ExternalWidth )
            };

            drawer.Save();
            drawer.DrawPolygon(collection);
            drawer.Restore();
        }
        /// <summary>
        /// The outline is drawn only for wood-bracket tops. It is inset 0.15 at each end, so it is
        /// 0.3 shorter than the 3D panel.
        /// </summary>
        private void DrawBackPanel(Foundation.Canvas.IGraphics2D drawer)
        {
            drawer.Save();
            if (Tops == TopsEnum.WoodBracketsOnly)
                drawer.DrawRectangle(ShelfDepth - 12, BackPanelOffset + 0.15f, BackPanelDepth, ExternalWidth - BackPanelOffset * 2 - 0.3f);

            drawer.Restore();
        }
        private void DrawTopShelf(Foundation.Canvas.IGraphics2D drawer)
        {
            GenericCollection<PointF> collection = new GenericCollection<PointF>
            {
                new PointF(0f, 0 ),
                new PointF(ShelfDepth,OffsetWidth ),
                new PointF(ShelfDepth,OffsetWidth + InternalWidth ),
                new PointF(0, ExternalWidth )
            };

            drawer.Save();
            drawer.DrawPolygon(collection);
            drawer.Restore();
        }
        private void DrawLastEndPanel(Foundation.Canvas.IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(0.00f, ExternalWidth);
            drawer.Rotate(-OffsetAngle);
            drawer.DrawRectangle(0, 0, DiagonalLength, EndPanelDepth);
            drawer.Restore();
        }
        #endregion

        #region Rendering 3D
        public override void Render(IDrawer3D drawer)
        {
            RenderCompleteHybria(drawer);
        }
        #endregion

        #region Drawing 2D Elevation
        /// <summary>
        /// The height dimension includes the wheels when fitted: 24 + 6.15 = 30.15 for the default
        /// height.
        /// </summary>
        public override void DrawElevation(Foundation.Canvas.IGraphics2D drawer, ElevationContext context)
        {
            var wheelHeight = Wheels == WheelsEnum.NoWheels ? 0 : WheelHeight;

            var dimension = new Foundation.Canvas.Dimension2D();
            dimension.DrawVertical(drawer, new PointF(InBetweenPanelDepth, Zone.Y), Height + wheelHeight, -6.5f, 0f);

            drawer.Save();
            DrawFrontSection(drawer);
            drawer.Restore();
        }
        /// <summary>
        /// Order matters. Wheels are drawn before the lift by WheelHeight. Back and end panels are
        /// drawn at the outer edge. The shift by OffsetWidth then lets shelves, kickstrip and top
        /// span InternalWidth between the end panels. The later white fills cover the earlier
        /// drawings.
        /// </summary>
        private void DrawFrontSection(Foundation.Canvas.IGraphics2D drawer)
        {
            if (Wheels != WheelsEnum.NoWheels)
            {
                DrawFrontWheels(drawer);
                drawer.Translate(0, WheelHeight);
            }
            DrawFrontBackPanels(drawer);
            DrawFrontEndPanels(drawer);
            drawer.Translate(OffsetWidth, 0);
            DrawFrontShelfs(drawer);
            DrawFrontKickstrip(drawer);
            DrawFrontTop(drawer);
        }
        /// <summary>
        /// Stacks a 10-unit lower piece, 1-unit middle pieces, then the lower piece flipped as the
        /// top. With Height 24: lower 0–10, four middles to 14, then a move to 24 and a Y mirror,
        /// so the flipped piece covers 24 down to 14. Other panel types draw nothing here.
        /// </summary>
        private void DrawFrontBackPanels(Foundation.Canvas.IGraphics2D drawer)
        {
            if (BackPanels == PanelsEnum.Perfortated)
            {
                var render = new Tortatia.Products.Shared.ExtensionDrawer(drawer, this)
                {
                    ShowDimensions = false
                };

                drawer.Save();

                drawer.Translate(0.1125f, 0);
                BackPanelPerforatedLower2D.Value?.Draw(render);
                drawer.Translate(0, 10);

                for (var iSection = 0; iSection < Height - 20; iSection = iSection + 1)
                {
                    BackPanelPerforatedMiddle2D.Value?.Draw(render);
                    drawer.Translate(0, 1);
                }
                drawer.Translate(0, 10);
                drawer.Scale(1f, -1);
                
                BackPanelPerforatedLower2D.Value?.Draw(render);

                drawer.Restore();
            }
        }
        /// <summary>
        /// Uses the same spacing formula as RenderShelfs, so the elevation lines up with the 3D
        /// model.
        /// </summary>
        private void DrawFrontShelfs(Foundation.Canvas.IGraphics2D drawer)
        {
            var tierSpacing = (Height - KickStripHeight) / Tiers;

            drawer.Save();
            drawer.SetBackGround(Foundation.Drawing.Color4.White.ToColor());
            drawer.Translate(0, KickStripHeight);

            for (int iShelfTier = 0; iShelfTier < Tiers; iShelfTier++)
            {
                drawer.FillRectangle(0, 0, InternalWidth, ShelfHeight);
                drawer.DrawRectangle(0, 0, InternalWidth, ShelfHeight);
                drawer.Translate(0, tierSpacing);
            }
            drawer.Restore();
        }
        private void DrawFrontKickstrip(Foundation.Canvas.IGraphics2D drawer)
        {
            drawer.Save();
            drawer.SetBackGround(Foundation.Drawing.Color4.White.ToColor());
            drawer.FillRectangle(0, 0, InternalWidth, KickStripHeight);
            drawer.DrawRectangle(0, 0, InternalWidth, KickStripHeight);

            drawer.Restore();
        }
        private void DrawFrontTop(Foundation.Canvas.IGraphics2D drawer)
        {
            if (Tops == TopsEnum.WoodBracketsOnly)
                return;

            drawer.Save();
            drawer.SetBackGround(Foundation.Drawing.Color4.White.ToColor());
            drawer.FillRectangle(0f, Height - TopPanelDepth, InternalWidth, TopPanelDepth);
            drawer.DrawRectangle(0f, Height - TopPanelDepth, InternalWidth, TopPanelDepth);
            drawer.Restore();
        }
        /// <summary>
        /// Two OffsetWidth-wide strips of full height on either side of the InternalWidth span,
        /// giving a total width of ExternalWidth.
        /// </summary>
        private void DrawFrontEndPanels(Foundation.Canvas.IGraphics2D drawer)
        {
            drawer.Save();
            drawer.SetBackGround(Foundation.Drawing.Color4.White.ToColor());
            drawer.FillRectangle(0, 0, OffsetWidth, Height);
            drawer.DrawRectangle(0, 0, OffsetWidth, Height);

            drawer.FillRectangle(OffsetWidth + InternalWidth, 0, OffsetWidth, Height);
            drawer.DrawRectangle(OffsetWidth + InternalWidth, 0, OffsetWidth, Height);
            drawer.Restore();
        }
        /// <summary>
        /// The first wheel sits at x 7, just below the base. The second is shifted ExternalWidth −
        /// 14 and mirrored in X (22 further for single-face).
        /// </summary>
        private void DrawFrontWheels(Foundation.Canvas.IGraphics2D drawer)
        {
            drawer.Save();

            drawer.Translate(2.5f + 4.5f, -1.2f);

            var render = new Tortatia.Products.Shared.ExtensionDrawer(drawer, this)
            {
                ShowDimensions = false
            };
            Wheel2D?.Value?.Draw(render);

            drawer.Translate(ExternalWidth - 14, 0f);
            drawer.Scale(-1f, 1);
            Wheel2D?.Value?.Draw(render);

            drawer.Restore();
        }
        #endregion

        /// <summary>
        /// Changes are saved and the zone recomputed only when the window returns true. Otherwise
        /// the view model is discarded and Cancel is returned.
        /// </summary>
        public override DialogResult ShowProperties()
        {
            var vm = new HybriaCurveViewModel(this);
            vm.Load();

            var dr = UIService.OpenWindow(vm);
            if (dr)
            {
                vm.Save();

                InitializeZone();

                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Prefixes the system name so the message shows which system raised it.
        /// </summary>
        protected void AddError(string error)
        {
            var message = "[System " + GetName() + "] " + error;
            MessageManager.Instance.AddError(message);
        }

        protected void AddWarning(string warning)
        {
            var message = "[System " + GetName() + "] " + warning;
            MessageManager.Instance.AddWarning(message);
        }

        /// <summary>
        /// Wood tops are the only condition checked. They raise a warning rather than an error.
        /// </summary>
        public override void Validate()
        {
            if (Tops == TopsEnum.WoodBracketsOnly)
                AddWarning("A 1 3/16\" thickness is required for the wood top to be level with the surrounding elements.");
        }
    }
}
