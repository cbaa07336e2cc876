/*
 * Works out where the shelves of a rack system can sit when each one carries fans and air tubes,
 * then draws those fans, tubes and tie bars in 2D front and side views and in a 3D view. The
 * public static entry points Initialize, DrawFront, DrawSide and Render each build a short-lived
 * LoopAir that holds the options and the system, then call private instance helpers that read
 * LoopAirOpt and System. Fan size comes from GetFanDiameter and GetFanExtraHeight, keyed on fan
 * type and tube diameter. VTX models are scaled from a reference tube of 8, while S_LINE models
 * are picked by diameter (6, 8 or 10). Every drawing helper wraps its transforms in Save/Restore,
 * except the per-system shifts made by the entry points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Platform;
using Tortatia.Products.Agriculture4D;
using Tortatia.Products.GreenRak2;
using Tortatia.Products.GrowNRoll;
using Tortatia.Products.GrowRak;
using Tortatia.Products.Shared;
using MoDraw;
using Tortatia.MoDraw;
using Utils.Core;

namespace Tortatia.Products.LoopAirs
{
    /// <summary>
    /// Instances live only for one call of a static entry point; the object initializers there set
    /// LoopAirOpt and System before any private helper runs.
    /// </summary>
    public class LoopAir : Product
    {
        #region Variables

        /// <summary>
        /// Outer diameter of the VTX fan at the reference tube diameter; GetFanDiameter scales it
        /// linearly, so a tube of 6 gives 13/8*6 = 9.75.
        /// </summary>
        public const float BaseDiameterVTX = 13f;
        /// <summary>
        /// Reference tube diameter for the VTX model. Every VTX scale factor is TubeDiameter / 8,
        /// so a tube of 12 gives 1.5.
        /// </summary>
        public const float BaseTubeDiameterVTX = 8f;
        /// <summary>
        /// Height of the bracket under a fan. It is added to the fan diameter in every collision
        /// envelope, and S_LINE fans are drawn shifted down by it.
        /// </summary>
        public const float LowerBracketHeight = 1.835f;

        /// <summary>
        /// Length of the unscaled VTX model. RenderFansVTX moves back by half of the scaled length,
        /// which is 5.25 for a tube of 8.
        /// </summary>
        public const float BaseLengthVTX = 10.5f;
        /// <summary>
        /// Amount the tube in the last section is shortened, both in the 2D side view and in the 3D
        /// cylinder.
        /// </summary>
        public const float LastTubeExcessLength = 8.431f;
        /// <summary>
        /// Offset applied right after the vertical mirror in DrawUnderShelf and RenderUnderShelf.
        /// </summary>
        public const float UnderFanExtraHeight = 8.670000076293945f;

        /// <summary>
        /// Equals 1/25.4, the millimetre-to-inch factor. It scales the S_LINE STEP models in 3D.
        /// </summary>
        private static readonly double MM2Inches = 0.03937007874015748;

        /// <summary>
        /// Each model is parsed from an embedded resource on the first access to .Value and then
        /// cached for the process. Lazy's default thread-safe mode means concurrent first accesses
        /// load it only once. The 2D draws call .Value through ?., so a null result draws nothing.
        /// </summary>
        public static Lazy<IDrawable3D> SLine6PO_3D = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(TortatiaResources.S_LINE_6PO)));
        public static Lazy<IDrawable2D> SLine6PO_Front = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(TortatiaResources.D37_740_001_Front)));
        public static Lazy<IDrawable2D> SLine6PO_Side = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(TortatiaResources.D37_740_001_Side)));
        public static Lazy<IDrawable3D> SLine8PO_3D = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(TortatiaResources.S_LINE_8PO)));
        public static Lazy<IDrawable2D> SLine8PO_Front = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(TortatiaResources.D37_741_001_Front)));
        public static Lazy<IDrawable2D> SLine8PO_Side = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(TortatiaResources.D37_741_001_Side)));
        public static Lazy<IDrawable3D> SLine10PO_3D = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(TortatiaResources.S_LINE_10PO)));
        public static Lazy<IDrawable2D> SLine10PO_Front = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(TortatiaResources.D37_742_001_Front)));
        public static Lazy<IDrawable2D> SLine10PO_Side = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(TortatiaResources.D37_742_001_Side)));

        /// <summary>
        /// One VTX model set serves every tube diameter through scaling, unlike the per-diameter
        /// S_LINE models above.
        /// </summary>
        public static Lazy<IDrawable3D> VTX_3D = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(TortatiaResources.VTX_8PO)));
        public static Lazy<IDrawable2D> VTX_Front = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(TortatiaResources.D37_746_001_Front)));
        public static Lazy<IDrawable2D> VTX_Side = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(TortatiaResources.D37_746_001_Side)));

        /// <summary>
        /// Supplies FanType, TubeDiameter, Kits and Enabled to every helper. The entry points
        /// replace it with the caller's options.
        /// </summary>
        public LoopAirOptions LoopAirOpt = new LoopAirOptions();
        /// <summary>
        /// The type switches on this field pick the tie-bar tables and the per-system offsets.
        /// Initialize changes its DefaultGroupShelf in place.
        /// </summary>
        private BaseSystem System;
        /// <summary>
        /// When true, the collision envelopes extend below the shelf instead of above it, and the
        /// drawings mirror fans and tubes vertically.
        /// </summary>
        public bool UnderShelf = false;
        #endregion

        #region Fans Choices

        /// <summary>
        /// VTX scales linearly (a tube of 10 gives 16.25). S_LINE is an exact float lookup for 6, 8
        /// and 10. Any other diameter or fan type gives 0, which leaves only LowerBracketHeight in
        /// the collision envelopes and makes fans zero-width when kits are spaced.
        /// </summary>
        public static float GetFanDiameter(LoopAirShelf.FanType loopAirFanType, float loopAirDiameter)
        {
            switch (loopAirFanType)
            {
                case LoopAirShelf.FanType.VTX:
                    return BaseDiameterVTX / BaseTubeDiameterVTX * loopAirDiameter;
                case LoopAirShelf.FanType.S_LINE:
                    switch (loopAirDiameter)
                    {
                        case 6:
                            return 8.375f;
                        case 8:
                            return 10f;
                        case 10:
                            return 12.02f;
                        default:
                            return 0;
                    }
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Extra lift for VTX fans: 2.5 at the reference tube, scaled, so a tube of 12 gives 3.75.
        /// It raises the side-view and 3D placement per shelf, and is 0 for S_LINE.
        /// </summary>
        public static float GetFanExtraHeight(LoopAirShelf.FanType loopAirFanType, float loopAirDiameter)
        {
            switch (loopAirFanType)
            {
                case LoopAirShelf.FanType.VTX:
                    return 5f / 2 * (loopAirDiameter / BaseTubeDiameterVTX);
                case LoopAirShelf.FanType.S_LINE:
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Flips the vertical axis and then offsets by UnderFanExtraHeight, so everything drawn
        /// afterwards is mirrored about the shelf line. Callers must have called Save so that
        /// Restore undoes it.
        /// </summary>
        private static void DrawUnderShelf(IGraphics2D drawer)
        {
            drawer.Scale(1, -1);
            drawer.Translate(0, UnderFanExtraHeight);
        }

        /// <summary>
        /// Draws one fan in front view at the current origin. The under-shelf flip happens inside
        /// the Save/Restore pair, so the caller's transform is untouched afterwards. An S_LINE
        /// diameter other than 6, 8 or 10 draws nothing.
        /// </summary>
        public static void DrawFrontFan(CoreSystem system, IGraphics2D drawer, LoopAirShelf.FanType fanType, float loopAirDiameter, bool fanUnder = false)
        {
            drawer.Save();

            if (fanUnder)
                DrawUnderShelf(drawer);
            switch (fanType)
            {
                case LoopAirShelf.FanType.VTX:
                    // The bracket is drawn before Scale, so it keeps its real size whatever the
                    // tube diameter.
                    DrawFrontLowerBracketVTX(drawer, loopAirDiameter);
                    var scale = loopAirDiameter / BaseTubeDiameterVTX;
                    drawer.Scale(scale, scale);
                    VTX_Front.Value?.Draw(new ExtensionDrawer(drawer, system));
                    break;
                case LoopAirShelf.FanType.S_LINE:
                    switch (loopAirDiameter)
                    {
                        case 6:
                            drawer.Translate(0, -LowerBracketHeight);
                            SLine6PO_Front.Value?.Draw(new ExtensionDrawer(drawer, system));
                            break;
                        case 8:
                            drawer.Translate(0, -LowerBracketHeight);
                            SLine8PO_Front.Value?.Draw(new ExtensionDrawer(drawer, system));
                            break;
                        case 10:
                            drawer.Translate(0, -LowerBracketHeight);
                            SLine10PO_Front.Value?.Draw(new ExtensionDrawer(drawer, system));
                            break;
                    }
                    break;
            }

            drawer.Restore();
        }

        /// <summary>
        /// Draws a 3.84-wide, 2-tall bracket centred at half the fan diameter and starting
        /// LowerBracketHeight below the origin. For a tube of 8 the fan is 13, so x = 6.5 - 1.92 =
        /// 4.58.
        /// </summary>
        private static void DrawFrontLowerBracketVTX(IGraphics2D drawer, float loopAirDiameter)
        {
            drawer.DrawRectangle(GetFanDiameter(LoopAirShelf.FanType.VTX, loopAirDiameter) / 2 - 1.92f, -LowerBracketHeight, 3.84f, 2);
        }


        /// <summary>
        /// Draws one fan in side view. For this view, DrawSideLoopAir applies the under-shelf flip
        /// before calling here. Each S_LINE diameter has its own horizontal and vertical offsets
        /// after the common shift down by the bracket height.
        /// </summary>
        public static void DrawSideFan(CoreSystem system, IGraphics2D drawer, LoopAirShelf.FanType fanType, float loopAirDiameter, bool fanUnder = false)
        {
            drawer.Save();
            switch (fanType)
            {
                case LoopAirShelf.FanType.VTX:
                    var scale = loopAirDiameter / BaseTubeDiameterVTX;
                    // The offsets equal in value BaseLengthVTX/2 and the VTX extra height at scale
                    // 1. They are multiplied by scale because the Translate comes before Scale.
                    drawer.Translate(-5.25f * scale, -2.5f * scale);
                    drawer.Scale(scale, scale);
                    VTX_Side.Value?.Draw(new ExtensionDrawer(drawer, system));
                    break;
                case LoopAirShelf.FanType.S_LINE:
                    switch (loopAirDiameter)
                    {
                        case 6:
                            drawer.Translate(0, -LowerBracketHeight);
                            drawer.Translate(-7.685f, 0);
                            SLine6PO_Side.Value?.Draw(new ExtensionDrawer(drawer, system));
                            break;
                        case 8:
                            drawer.Translate(0, -LowerBracketHeight);
                            drawer.Translate(-8.32f, 0.43f);
                            SLine8PO_Side.Value?.Draw(new ExtensionDrawer(drawer, system));
                            break;
                        case 10:
                            drawer.Translate(0, -LowerBracketHeight);
                            drawer.Translate(-8.697f, -0.46f);
                            SLine10PO_Side.Value?.Draw(new ExtensionDrawer(drawer, system));
                            break;
                    }
                    break;
            }

            drawer.Restore();
        }

        #endregion

        #region Fans 3D

        /// <summary>
        /// The 3D counterpart of DrawFrontFan. The under-shelf mirror works on the z axis, and the
        /// whole fan stays inside Save/Restore.
        /// </summary>
        public static void RenderFan(IDrawer3D drawer, LoopAirShelf.FanType fanType, float loopAirDiameter, bool fanUnder = false)
        {
            drawer.Save();

            if (fanUnder)
                RenderUnderShelf(drawer);
            switch (fanType)
            {
                case LoopAirShelf.FanType.VTX:
                    RenderFansVTX(drawer, loopAirDiameter);
                    break;
                case LoopAirShelf.FanType.S_LINE:
                    RenderFansSLine(drawer, loopAirDiameter);
                    break;
            }

            drawer.Restore();
        }

        /// <summary>
        /// Renders the bracket in unscaled units first. It then moves to the tube axis (d/2 on x
        /// and z) and back by half the scaled model length on y, and scales uniformly. For a tube
        /// of 8 that translation is (4, -5.25, 4).
        /// </summary>
        private static void RenderFansVTX(IDrawer3D drawer, float loopAirDiameter)
        {
            RenderLowerBracketVTX(drawer, loopAirDiameter);
            var scale = loopAirDiameter / BaseTubeDiameterVTX;
            drawer.Translate(loopAirDiameter / 2,
                -BaseLengthVTX * scale / 2,
                loopAirDiameter / 2);
            drawer.Scale(scale, scale, scale);
            drawer.Rotate(90, 0, 0, 1);
            VTX_3D.Value.Render(drawer);
        }

        /// <summary>
        /// The cube sits on the tube axis (x from d/2 - 1.92, width 3.84) and spans y from -1 with
        /// size 2. Its z start is below the tube by half the fan overhang plus the bracket: for a
        /// tube of 8, -(13 - 8)/2 - 1.835 = -4.335.
        /// </summary>
        private static void RenderLowerBracketVTX(IDrawer3D drawer, float loopAirDiameter)
        {
            drawer.DrawCube(loopAirDiameter / 2 - 1.92f,
                -1,
                -(GetFanDiameter(LoopAirShelf.FanType.VTX, loopAirDiameter) - loopAirDiameter) / 2 - LowerBracketHeight,
                3.84,
                2,
                2.5);
        }

        /// <summary>
        /// Each known diameter gets the same transform: centre on the tube axis, convert the model
        /// from millimetres, and rotate 90° about x. Any other diameter renders nothing.
        /// </summary>
        private static void RenderFansSLine(IDrawer3D drawer, float loopAirDiameter)
        {
            switch (loopAirDiameter)
            {
                case 6:
                    drawer.Translate(loopAirDiameter / 2,
                        0,
                        loopAirDiameter / 2);
                    drawer.Scale(MM2Inches, MM2Inches, MM2Inches);
                    drawer.Rotate(90, 1, 0, 0);
                    SLine6PO_3D.Value.Render(drawer);
                    break;
                case 8:
                    drawer.Translate(loopAirDiameter / 2,
                        0,
                        loopAirDiameter / 2);
                    drawer.Scale(MM2Inches, MM2Inches, MM2Inches);
                    drawer.Rotate(90, 1, 0, 0);
                    SLine8PO_3D.Value.Render(drawer);
                    break;
                case 10:
                    drawer.Translate(loopAirDiameter / 2,
                        0,
                        loopAirDiameter / 2);
                    drawer.Scale(MM2Inches, MM2Inches, MM2Inches);
                    drawer.Rotate(90, 1, 0, 0);
                    SLine10PO_3D.Value.Render(drawer);
                    break;
            }
        }

        #endregion

        #region Choices

        /// <summary>
        /// The order of this list is the order in which the fan types are offered.
        /// </summary>
        public static IEnumerable<Choice<LoopAirShelf.FanType>> GetLoopAirFanTypeChoices()
        {
            return new List<Choice<LoopAirShelf.FanType>>()
            {
                new Choice<LoopAirShelf.FanType>(LoopAirShelf.FanType.S_LINE, "S-Line"),
                new Choice<LoopAirShelf.FanType>(LoopAirShelf.FanType.VTX, "VTX")
            };
        }

        /// <summary>
        /// S_LINE offers only the three diameters that have models and a GetFanDiameter entry. VTX
        /// adds 4 and 12, which work only through scaling. Any other type gets an empty list.
        /// </summary>
        public static IEnumerable<Choice<float>> GetLoopAirDiameterChoices(LoopAirShelf.FanType fanType)
        {
            var choices = new List<Choice<float>>();
            switch (fanType)
            {
                case LoopAirShelf.FanType.VTX:
                    choices.Add(new Choice<float>(4, "4\""));
                    choices.Add(new Choice<float>(6, "6\""));
                    choices.Add(new Choice<float>(8, "8\""));
                    choices.Add(new Choice<float>(10, "10\""));
                    choices.Add(new Choice<float>(12, "12\""));
                    break;
                case LoopAirShelf.FanType.S_LINE:
                    choices.Add(new Choice<float>(6, "6\""));
                    choices.Add(new Choice<float>(8, "8\""));
                    choices.Add(new Choice<float>(10, "10\""));
                    break;
            }

            return choices;
        }

        /// <summary>
        /// One to three kits are offered for every diameter. A fourth is added only when the
        /// diameter is exactly 4, which GetLoopAirDiameterChoices offers only for VTX.
        /// </summary>
        public static IEnumerable<Choice<int>> GetLoopAirKitsChoices(float diameter)
        {
            var choices = new List<Choice<int>>()
            {
                new Choice<int>(1, "1"),
                new Choice<int>(2, "2"),
                new Choice<int>(3, "3")
            };
            if (diameter == 4)
            {
                choices.Add(new Choice<int>(4, "4"));
            }

            return choices;
        }

        #endregion

        #region Configuration

        /// <summary>
        /// When the options are disabled, the system's DefaultGroupShelf comes back untouched.
        /// Otherwise its shelves are repositioned in place, and that same object is returned.
        /// </summary>
        public static GroupShelf Initialize(BaseSystem system, LoopAirOptions loopAirOptions)
        {
            if (!loopAirOptions.Enabled)
                return system.DefaultGroupShelf;
            var ll = new LoopAir
            {
                LoopAirOpt = loopAirOptions,
                System = system
            };
            ll.InitializeDefaultGroupShelfLoopAir();

            return ll.System.DefaultGroupShelf;
        }

        /// <summary>
        /// All positions are reset to 0 first, so each search starts from the bottom. Shelves are
        /// then placed in list order and raised in steps of 2 until clear. Each check sees the
        /// current positions of every other shelf, including ones still sitting at 0.
        /// </summary>
        private void InitializeDefaultGroupShelfLoopAir()
        {
            System.DefaultGroupShelf.Shelfs.ForEach(x => x.Position = 0);

            foreach (var shelf in System.DefaultGroupShelf.Shelfs)
            {
                // In under-shelf mode the shelf is first lifted until the fan and bracket fit
                // below it. For a VTX tube of 8 the clearance is 13 + 1.835 = 14.835, so the
                // position becomes 16.
                if (UnderShelf)
                    while (shelf.Position < GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + LowerBracketHeight)
                        shelf.Position += 2;

                // Both checks run on every step, so a move that clears a tie bar but hits another
                // shelf keeps rising.
                while (IsShelfCollisionTieBars(shelf) || IsShelfCollisionBetween(shelf))
                    shelf.Position += 2;
            }
        }

        /// <summary>
        /// Returns the tie-bar intervals (bottom, top) that the system's height band calls for
        /// beyond its tiers. The first count entries are taken from a per-system table. With a
        /// height of 90 and 1 tier, count = 3 - 1 = 2, giving the first two pairs. A count of zero
        /// or less returns an empty list.
        /// </summary>
        private IList<(float, float)> GetMissingTieBars()
        {
            var rawTieBars = new List<(float, float)>();
            switch (System)
            {
                case GreenRakSystem _:
                case GrowNRoll16System _:
                    // Each interval is 5 tall and the intervals repeat every 35. The first entry
                    // written as 7 - 5 is (-3, 2).
                    rawTieBars.AddRange(new List<(float, float)>
                    {
                        (-3, 7 - 5),
                        (32, 37),
                        (67, 72),
                        (102, 107)
                    });
                    break;
                case GrowRakSystem _:
                    // The same pattern as above, 4 units lower.
                    rawTieBars.AddRange(new List<(float, float)>
                    {
                        (-7, -7 + 5),
                        (28, 33),
                        (63, 68),
                        (98, 103)
                    });
                    break;
            }

            var bars = new List<(float, float)>();

            int count = 0;
            // The height bands are below 48, below 84, below 120, and 120 or more. Each band
            // allows one more bar than the band before it, less the system's Tiers.
            if(System.DefaultOption.Height.Value < 48f)
                count = 1 - System.DefaultOption.Tiers;
            else if (System.DefaultOption.Height.Value < 84f)
                count = 2 - System.DefaultOption.Tiers;
            else if (System.DefaultOption.Height.Value < 120f)
                count = 3 - System.DefaultOption.Tiers;
            else
                count = 4 - System.DefaultOption.Tiers;

            for (var i = 0; i < count; i++)
                bars.Add((rawTieBars[i].Item1, rawTieBars[i].Item2));
            return bars;
        }

        /// <summary>
        /// Tests whether the shelf's fan envelope (its area grown by fan diameter plus bracket)
        /// overlaps any tie bar. Each bar is a strip with the shelf's own X and Width, so only
        /// vertical overlap decides. RectangleF.IntersectsWith uses strict comparisons, so edges
        /// that only touch do not count.
        /// </summary>
        private bool IsShelfCollisionTieBars(Shelf shelf)
        {
            var rectangle = shelf.GetArea();
            rectangle.Height += GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + LowerBracketHeight;
            var tieBar = new RectangleF(rectangle.X, 0, rectangle.Width, 0);

            var tieBars = new List<(float, float)>();

            // Moving Y down by the same amount that was added to Height makes the box span from
            // the fan's underside up to the shelf's original top.
            if (UnderShelf)
                rectangle.Y -= GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + LowerBracketHeight;

            // GreenRak systems add one more interval, taken from the system itself.
            if(System is GreenRakSystem greenRakSystem)
                tieBars.Add(greenRakSystem.GetVerticalHandleCollision());

            tieBars.AddRange(GetMissingTieBars());

            // The upper bars are added only when the height is strictly greater than 120. A height
            // of exactly 120 gets only the missing bars from GetMissingTieBars.
            if (System.DefaultOption.Height.Value > 120f)
            {
                switch (System)
                {
                    case GreenRakSystem _:
                    case GrowNRoll16System _:
                        tieBars.AddRange(new List<(float, float)>
                        {
                            (118, 123),
                            (153, 158),
                            (188, 193),
                            (223, 228)
                        });
                        break;
                    case GrowRakSystem _:
                        tieBars.AddRange(new List<(float, float)>
                        {
                            (114, 119),
                            (149, 154),
                            (184, 189),
                            (219, 224)
                        });
                        break;
                }
            }

            foreach (var pos in tieBars)
            {
                tieBar.Y = pos.Item1;
                tieBar.Height = pos.Item2 - pos.Item1;
                if (rectangle.IntersectsWith(tieBar))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Grows both shelves' areas by the same fan envelope (shifted downward in under-shelf
        /// mode) and reports any overlap. It uses the given groupShelf's list when one is passed,
        /// else the system default, and skips the shelf itself.
        /// </summary>
        private bool IsShelfCollisionBetween(Shelf shelf, GroupShelf groupShelf = null)
        {
            var shelfs = System.DefaultGroupShelf.Shelfs;
            if (groupShelf != null)
                shelfs = groupShelf.Shelfs;

            foreach (var shelfTmp in shelfs)
            {
                if (shelf == shelfTmp)
                    continue;
                var r1 = shelfTmp.GetArea();
                var r2 = shelf.GetArea();
                r1.Height += LowerBracketHeight + GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
                r2.Height += LowerBracketHeight + GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);

                if (UnderShelf)
                {
                    r1.Y -= LowerBracketHeight + GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
                    r2.Y -= LowerBracketHeight + GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
                }

                if (r1.IntersectsWith(r2))
                    return true;
            }

            return false;
        }
        #endregion

        #region 4D Front & Side

        /// <summary>
        /// GreenRak depths are reduced by 8. The other systems keep the depth as given.
        /// </summary>
        private float GetShelfDepth(float shelfDepth)
        {
            switch (System)
            {
                case GreenRakSystem _:
                    return shelfDepth - 8;
                case GrowRakSystem _:
                    return shelfDepth;
                case GrowNRoll16System _:
                    return shelfDepth;
            }

            return shelfDepth;
        }

        #region Front

        /// <summary>
        /// GrowRak systems are drawn 5 units lower than the others. The tie bars are drawn before
        /// the fans.
        /// </summary>
        public static void DrawFront(IGraphics2D drawer, Section section, BaseSystem system, LoopAirOptions loopAirOptions)
        {
            var ll = new LoopAir { LoopAirOpt = loopAirOptions, System = system };
            switch (system)
            {
                case GreenRakSystem _:
                    break;
                case GrowRakSystem _:
                    drawer.Translate(0, -5);
                    break;
                case GrowNRoll16System _:
                    break;
            }

            ll.DrawFrontTieBars(drawer, section);
            ll.DrawFrontLoopAir(drawer, section);
        }

        /// <summary>
        /// Each shelf gets a 5-tall tie bar at Position + 9.4, spanning between the uprights (from
        /// uW, with width Depth - 2uW), followed by its collision marker if any.
        /// </summary>
        private void DrawFrontTieBars(IGraphics2D drawer, Section section)
        {
            var groupShelf = section.GetGroupShelf();
            var uW = (float)Upright.Width;
            drawer.Save();

            DrawFrontMissingTieBars(drawer, section);

            foreach (var shelf in groupShelf.Shelfs)
            {
                drawer.DrawRectangle(uW, shelf.Position + 9.4f, shelf.Depth - (uW * 2), 5);

                DrawFrontCollisions(drawer, groupShelf, shelf);
            }

            drawer.Restore();
        }

        /// <summary>
        /// The collision is computed before the shelf is touched. Width and Zone.Height are then
        /// set just long enough for DrawSideShelfCollision to draw a marker over the inner span and
        /// the fan envelope (plus 5 above when not under-shelf). Both are restored afterwards,
        /// because the shelf is shared model data.
        /// </summary>
        private void DrawFrontCollisions(IGraphics2D drawer, GroupShelf groupShelf, Shelf shelf)
        {
            var uW = (float)Upright.Width;
            var collision = IsShelfCollisionTieBars(shelf) || IsShelfCollisionBetween(shelf, groupShelf);
            var originalWidth = shelf.Width;
            var originalZoneHeight = shelf.Zone.Height;
            shelf.Width = shelf.Depth - uW * 2;
            shelf.Zone.Height += GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + LowerBracketHeight +
                                     (UnderShelf ? 0 : 5);
            if (collision)
                GroupShelf.DrawSideShelfCollision(drawer, shelf, uW, shelf.Position + (UnderShelf ? -2.1f : 5));
            shelf.Width = originalWidth;
            shelf.Zone.Height = originalZoneHeight;
        }

        /// <summary>
        /// Each extra bar is drawn from its top value: the pair (-3, 2) is drawn at y = 6, across
        /// the section depth between the uprights.
        /// </summary>
        private void DrawFrontMissingTieBars(IGraphics2D drawer, Section section)
        {
            drawer.Save();
            var uW = (float)Upright.Width;
            var bars = GetMissingTieBars();

            foreach (var bar in bars)
            {
                var ySpacing = bar.Item2;
                drawer.DrawRectangle(uW, ySpacing + 4, section.ShelfDepth - (uW * 2), 5);
            }
            drawer.Restore();
        }
        /// <summary>
        /// Each shelf's fans start at the top of its 5-tall tie bar plus the bracket height: a
        /// Position of 10 gives 10 + 9.4 + 5 + 1.835 = 26.235.
        /// </summary>
        private void DrawFrontLoopAir(IGraphics2D drawer, Section section)
        {
            var shelfs = section.GetGroupShelf().Shelfs;

            foreach (var shelf in shelfs)
            {
                drawer.Save();
                drawer.Translate(0, shelf.Position + 9.4f + 5 + LowerBracketHeight);
                DrawFrontOneLoopAir(drawer, section);
                drawer.Restore();
            }
        }

        /// <summary>
        /// A single kit is centred at depth/2 - fanDiameter/2. Several kits start at 3 and step by
        /// fan diameter plus an even gap. The gap is (depth - handleOffSet - kits*fan)/(kits - 1):
        /// for a depth of 48, an offset of 6 and three fans of 13 it is 1.5, so fans sit at 3, 17.5
        /// and 32. A gap below zero makes the fans overlap.
        /// </summary>
        private void DrawFrontOneLoopAir(IGraphics2D drawer, Section section)
        {
            var fanOffSet = 3f;
            var shelfDepth = GetShelfDepth(section.ShelfDepth);
            var handleOffSet = 6f;

            switch (System)
            {
                case GreenRakSystem greenRakSystem:
                    // GreenRak replaces the default offset of 6 with its column clearance.
                    handleOffSet = greenRakSystem.GetHorizontalColumnCollision();
                    break;
            }

            drawer.Save();
            if (LoopAirOpt.Kits == 1)
            {
                drawer.Translate(section.ShelfDepth / 2 - GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) / 2, 0);
                DrawFrontFan(System, drawer, LoopAirOpt.FanType, LoopAirOpt.TubeDiameter, UnderShelf);
                drawer.Restore();
                return;
            }

           var  spacing =  (section.ShelfDepth - handleOffSet - LoopAirOpt.Kits *
                GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter)) /
                           (LoopAirOpt.Kits - 1);

            drawer.Translate(fanOffSet, 0);

            for (var i = 0; i < LoopAirOpt.Kits; i++)
            {
                DrawFrontFan(System, drawer, LoopAirOpt.FanType, LoopAirOpt.TubeDiameter, UnderShelf);
                drawer.Translate(
                    GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + spacing, 0);
            }
            drawer.Restore();
        }

        #endregion

        #region Side

        /// <summary>
        /// Applies the same GrowRak shift as DrawFront, then draws one tube and fan per shelf.
        /// </summary>
        public static void DrawSide(IGraphics2D drawer, Section section, BaseSystem system, LoopAirOptions loopAirOptions)
        {
            var ll = new LoopAir {LoopAirOpt = loopAirOptions, System = system};
            switch (system)
            {
                case GreenRakSystem _:
                    break;
                case GrowRakSystem _:
                    drawer.Translate(0, -5);
                    break;
                case GrowNRoll16System _:
                    break;
            }

            ll.DrawSideLoopAir(drawer, section);
        }

        /// <summary>
        /// Each shelf's origin goes to Position + 10.1 + 5 + bracket + the VTX extra height. In
        /// under-shelf mode the view is mirrored first, and VTX moves a further 5*scale. The tube
        /// rectangle is drawn before the fan.
        /// </summary>
        private void DrawSideLoopAir(IGraphics2D drawer, Section section)
        {
            var shelfs = section.GetGroupShelf().Shelfs;

            foreach (var shelf in shelfs)
            {
                drawer.Save();
                drawer.Translate(0, shelf.Position + 10.1f + 5 + LowerBracketHeight + GetFanExtraHeight(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter));

                if (UnderShelf)
                {
                    DrawUnderShelf(drawer);
                    if (LoopAirOpt.FanType == LoopAirShelf.FanType.VTX)
                    {
                        var scale = LoopAirOpt.TubeDiameter / BaseTubeDiameterVTX;
                        drawer.Translate(0, 5 * scale);
                    }
                }

                DrawRectangle(drawer, section, UnderShelf);
                DrawSideFan(System, drawer, LoopAirOpt.FanType, LoopAirOpt.TubeDiameter, UnderShelf);
                drawer.Restore();
            }
        }

        /// <summary>
        /// Draws a side-view collision marker using the section height as the inner span. It
        /// changes shelf.Width and shelf.Zone.Height on the shelf object itself.
        /// </summary>
        private void DrawSideCollisions(IGraphics2D drawer, Section section, Shelf shelf)
        {
            var groupShelf = section.GetGroupShelf();
            var uW = (float)Upright.Width;
            shelf.Width = section.Height - uW * 2;
            shelf.Zone.Height += GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + LowerBracketHeight - 15;
            if (IsShelfCollisionTieBars(shelf) || IsShelfCollisionBetween(shelf, groupShelf))
                GroupShelf.DrawSideShelfCollision(drawer, shelf, uW, shelf.Position + (UnderShelf ? -2.1f : 5));
        }

        /// <summary>
        /// The tube appears as a rectangle from the origin, as tall as the tube diameter and as
        /// long as the section height less LastTubeExcessLength: 96 gives 87.569.
        /// </summary>
        private void DrawRectangle(IGraphics2D drawer, Section section, bool fanUnder = false)
        {
            drawer.Save();
            drawer.DrawRectangle(0, 0, section.Height - LastTubeExcessLength, LoopAirOpt.TubeDiameter);
            drawer.Restore();
        }
        #endregion

        #endregion

        #region 4D 3D

        /// <summary>
        /// The 3D version of DrawUnderShelf: it mirrors z and then offsets by UnderFanExtraHeight.
        /// </summary>
        private static void RenderUnderShelf(IDrawer3D drawer)
        {
            drawer.Scale(1, 1, -1);
            drawer.Translate(0, 0, UnderFanExtraHeight);
        }

        /// <summary>
        /// Uses the same GrowRak shift as the 2D views, this time on z. Fans and tubes are rendered
        /// before the tie bars.
        /// </summary>
        public static void Render(IDrawer3D drawer, Carriage carriage, BaseSystem system, LoopAirOptions loopAirOptions)
        {
            var ll = new LoopAir { LoopAirOpt = loopAirOptions, System = system };
            switch (system)
            {
                case GreenRakSystem _:
                    break;
                case GrowRakSystem _:
                    drawer.Translate(0, 0, -5);
                    break;
                case GrowNRoll16System _:
                    break;
            }

            ll.RenderLoopAir(drawer, carriage);
            ll.RenderTieBars(drawer, carriage);
        }

        #region Render TieBars
        /// <summary>
        /// Sections are stacked along y by cumulative height, so with heights of 48 and 48 the
        /// second starts at y = 48. Each section has its own Save/Restore.
        /// </summary>
        private void RenderLoopAir(IDrawer3D drawer, Carriage carriage)
        {
            float containerHeight = 0;
            foreach (var section in carriage.Sections)
            {
                drawer.Save();
                drawer.Translate(0, containerHeight, 0);
                RenderLoopAirSection(drawer, section);
                drawer.Restore();
                containerHeight += section.Height;
            }
        }

        /// <summary>
        /// A single Save spans the loop, and each section's Translate adds up, so sections line up
        /// with RenderLoopAir. Each bar is a 1.156-thick cube centred on y = 0. The last section
        /// also gets a copy at its far end, y = section.Height.
        /// </summary>
        private void RenderTieBars(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();
            foreach (var section in carriage.Sections)
            {
                var groupShelf = section.GetGroupShelf();

                RenderMissingTieBars(drawer, section, carriage.Sections.IsLast(section));

                foreach (var shelf in groupShelf.Shelfs)
                {
                    drawer.DrawCube(Upright.Width * 1.75,
                        -0.578,
                        shelf.Position + 9.4f,
                        shelf.Depth - Upright.Width * 2,
                        1.156,
                        5);
                    if (carriage.Sections.IsLast(section))
                        drawer.DrawCube(Upright.Width * 1.75,
                            -0.578 + section.Height,
                            shelf.Position + 9.4f,
                            shelf.Depth - Upright.Width * 2,
                            1.156,
                            5);
                }
                drawer.Translate(0, section.Height, 0);
            }
            drawer.Restore();
        }

        /// <summary>
        /// Bars are placed from their bottom value: the pair (-3, 2) gives z = -3 + 9.4 - 0.15 =
        /// 6.25. A copy at the far end is added only for the last section.
        /// </summary>
        private void RenderMissingTieBars(IDrawer3D drawer, Section section, bool isLast = false)
        {
            var bars = GetMissingTieBars();
            foreach (var bar in bars)
            {
                drawer.DrawCube(Upright.Width * 1.75,
                    -0.578,
                    bar.Item1 + 9.4f - 0.15f,
                    section.ShelfDepth - Upright.Width * 2,
                    1.156,
                    5);

                if (isLast)
                    drawer.DrawCube(Upright.Width * 1.75,
                        -0.578 + section.Height,
                        bar.Item1 + 9.4f - 0.15f,
                        section.ShelfDepth - Upright.Width * 2,
                        1.156,
                        5);
            }
        }
        #endregion

        /// <summary>
        /// The z offset matches the 2D front placement plus the VTX extra height. It uses 9.4 where
        /// the side view uses 10.1, and x moves by 1.
        /// </summary>
        private void RenderLoopAirSection(IDrawer3D drawer, Section section)
        {
            var shelfs = section.GetGroupShelf().Shelfs;

            foreach (var shelf in shelfs)
            {
                drawer.Save();
                drawer.Translate(1, 0, shelf.Position + 9.4 + 5 + LowerBracketHeight + GetFanExtraHeight(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter));
                RenderLoopAirPerLevel(drawer, section);
                drawer.Restore();
            }
        }

        /// <summary>
        /// Fans are rendered only in the first section of the carriage, while tubes are rendered in
        /// every section and shortened in the last one. The kit spacing follows the 2D front view.
        /// </summary>
        private void RenderLoopAirPerLevel(IDrawer3D drawer, Section section)
        {
            var fanOffSet = 3f;
            var shelfDepth = GetShelfDepth(section.ShelfDepth);
            var sections = section.Carriage.Sections;
            var handleOffSet = 6f;

            switch (System)
            {
                case GreenRakSystem greenRakSystem:
                    handleOffSet = greenRakSystem.GetHorizontalColumnCollision();
                    break;
            }

            drawer.Save();
            // Under-shelf VTX fans drop a further 5*scale on z, as in the side view.
            if (UnderShelf && LoopAirOpt.FanType == LoopAirShelf.FanType.VTX)
            {
                var scale = LoopAirOpt.TubeDiameter / BaseTubeDiameterVTX;
                drawer.Translate(0, 0, -5 * scale);
            }

            if (LoopAirOpt.Kits == 1)
            {
                // In 3D the origin is the tube's corner, and RenderFansVTX moves by half the tube,
                // so centring uses the tube diameter rather than the fan diameter.
                drawer.Translate(section.ShelfDepth / 2 - LoopAirOpt.TubeDiameter / 2, 0, 0);
                if (sections.IsFirst(section))
                    RenderFan(drawer, LoopAirOpt.FanType, LoopAirOpt.TubeDiameter, UnderShelf);
                RenderCylinderForLoopAir(drawer, section.Height, sections.IsLast(section), UnderShelf);
                drawer.Restore();
                return;
            }

            var spacing = (section.ShelfDepth - handleOffSet - LoopAirOpt.Kits *
                GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter)) / (LoopAirOpt.Kits - 1);

            // Moving by half the overhang puts each tube under the centre of a fan whose edge is
            // at fanOffSet. For a VTX tube of 8 the start is 3 + 2.5 = 5.5.
            drawer.Translate(fanOffSet + (GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) - LoopAirOpt.TubeDiameter) / 2, 0, 0);

            for (var i = 0; i < LoopAirOpt.Kits; i++)
            {
                if(sections.IsFirst(section))
                    RenderFan(drawer, LoopAirOpt.FanType, LoopAirOpt.TubeDiameter, UnderShelf);
                RenderCylinderForLoopAir(drawer, section.Height, sections.IsLast(section) ,UnderShelf);
                drawer.Translate(
                    GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + spacing, 0, 0);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Draws the tube as a cylinder of radius d/2 about the tube axis, applying the same
        /// under-shelf mirror as the fan so the two stay aligned. Its length is the section height,
        /// less LastTubeExcessLength on the last section, so 96 gives 87.569.
        /// </summary>
        private void RenderCylinderForLoopAir(IDrawer3D drawer, float length, bool isLast = false, bool fanUnder = false)
        {
            drawer.Save();

            if (fanUnder)
                RenderUnderShelf(drawer);
            var r1 = LoopAirOpt.TubeDiameter / 2;
            drawer.Translate(r1, 0, r1);
            drawer.Rotate(-90, 1, 0, 0);
            drawer.DrawCylinder(r1, r1, length - (isLast ? LastTubeExcessLength : 0));

            drawer.Restore();
        }

        #endregion
    }
}
