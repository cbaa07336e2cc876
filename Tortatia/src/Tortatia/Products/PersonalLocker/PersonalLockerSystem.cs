/*
 * Models a configurable personal locker as a CoreSystem whose public fields hold the chosen
 * options, and turns those options into a plan footprint, a bill of materials, a 3D model and
 * annotated side and front elevations. InitializeZone sizes the footprint and can line up linked
 * copies side by side. Calculate writes one coded locker product and one line per accessory.
 * Render, DrawPlan and DrawElevation share the same inch-based geometry: a plinth of BaseHeight,
 * walls of WallThickerSide, a body of LockerHeight and a top whose rise comes from SlopedTop.
 * Elevation helpers add labelled comments to the shared Legend, which DrawElevation clears first
 * and draws last.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Foundation.Windows;
using Tortatia.Configurator;
using Tortatia.MoDesigner.Helpers;
using Tortatia.MoDraw;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using MoDraw;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Utils.Core;
using Color = System.Drawing.Color;
using Platform = Foundation.Platform;

namespace Tortatia.Products.PersonalLocker
{
    /// <summary>
    /// All lengths are in inches. The front of the body is at y = 0 and the back wall at y = Depth;
    /// z grows upward from the floor.
    /// </summary>
    public class PersonalLockerSystem : CoreSystem
    {
        /// <summary>
        /// Used as the plinth height, as the height of the flat top cap, and as the top's rise when
        /// SlopedTop is 0. It is also the first inside-drawer offset when there is more than one
        /// inside drawer.
        /// </summary>
        private const float BaseHeight = 2.0f; // inches
        private const float WallThinnerSide = 0.05f; // inches
        /// <summary>
        /// Thickness of the side and back walls. The recurring interior width Width - 1.25 is Width
        /// less two of these walls (2 × 0.625).
        /// </summary>
        private const float WallThickerSide = 0.625f; // inches
        private const float BenchDepth = 12f; // inches
        private const float BenchTopHeight = 1.5f; // inches
        private const float WoodBenchHeight = 1.0f; // inches
        private const float WoodBenchDepth = 10.5f; // inches
        private const float DoorDepth = 1.17f; // inches
        /// <summary>
        /// Subtracted from the door height and added to the door's base when BottomDrawer is set.
        /// The door then starts at 2 + 18.5 = 20.5, the same 20.5 used for inside drawers and the
        /// side and front door outlines.
        /// </summary>
        private const float DoorWithBottomDrawerOffset = 18.5f; 
        private const float BottomDrawerSidesOffset = 0.625f; // inches
        /// <summary>
        /// The lockable box sits LockableBoxTopOffset below the top of the body and hangs
        /// LockableBoxHeight below that. With LockerHeight 72, its top is at 2 + 72 - 14 = 60 and
        /// its bottom at 48.
        /// </summary>
        private const float LockableBoxHeight = 12.0f; // inches
        private const float LockableBoxWidth = 8.680f; // inches
        private const float LockableBoxBackOffset = 3.40f; // inches
        /// <summary>
        /// Also sets the shelf height and the reference from which hook brackets and support bars
        /// are placed. Several heights below are computed as BaseHeight + LockerHeight - 14 - more.
        /// </summary>
        private const float LockableBoxTopOffset = 14.0f; // inches
        private const float LockableBoxSideOffset = 1.2950f; // inches
        private const float LockableBoxHolderHeight = 9.125f; // inches
        private const float LockableBoxHolderOffset = 1.44f; // inches

        /// <summary>
        /// Double draws two half-width swings in plan. The 3D model and the elevations treat any
        /// side other than Left as the right-hand hinge.
        /// </summary>
        public enum DoorSideEnum { Left, Right, Double }
        public enum LockableBoxPositionEnum { Left, Right }
        public enum ShelfTypeEnum { Plain, Perforated }
        public enum HangingBarType { Simple, Double, Triple }
        /// <summary>
        /// Maps to L, C, R or 0 in the product code and to [L], [C], [R], [I] or [O] in plan. None
        /// adds no letter to the code and makes Validate report an error.
        /// </summary>
        public enum LockerPositionEnum { Left, Center, Right, Isolated, None }
        /// <summary>
        /// Calculate maps these to the digits 1 to 4. RenderDoor picks the matching STEP model, and
        /// adds a handle for Combination and Keyed.
        /// </summary>
        public enum LockMechanismEnum
        {
            Electronic,
            Combination,
            Keyed,
            Padlock,
        }

        // Locker section specific properties
        public string LockerType;
        /// <summary>
        /// Height of the body between the plinth and the top cap. The inherited Height is used
        /// instead for the product code and the elevation bounds.
        /// </summary>
        public float LockerHeight;
        /// <summary>
        /// Also becomes System.Height in InitializeZone. The bench depth is not included there.
        /// </summary>
        public float Depth;
        /// <summary>
        /// Only changes the first letter of the locker product code ("P" or "0"). Geometry is not
        /// affected.
        /// </summary>
        public bool Perforated;

        // Inside elements
        public int PlainShelf;
        public int PerforatedShelf;
        public bool HangingBar;
        public int LockerSide3HooksBracket;
        public int LockerBack3HooksBracket;
        public int UniSupportBarStraightSide;
        public int UniSupportBarInclinedSide;
        public int UniSupportBarStraightBack;
        public int UniSupportBarInclinedBack;
        /// <summary>
        /// Number of stacked inside drawers, each InsideDrawersHeight tall. The stacking loops stop
        /// early once the running height reaches 36, so fewer drawers may be drawn than the count
        /// asks for.
        /// </summary>
        public int InsideDrawers;
        public float InsideDrawersHeight;
        /// <summary>
        /// With LockerHeight 72 the door is 72 tall, or 72 - 18.5 = 53.5 with a bottom drawer.
        /// </summary>
        private float DoorHeight => LockerHeight + (BottomDrawer ? -DoorWithBottomDrawerOffset : 0);

        // Bottom Elements
        public bool LockableBox;
        public LockableBoxPositionEnum LockableBoxPosition;
        public bool LockableBoxSideHooks;
        public bool BottomDrawer;
        public bool PerforatedTrayBottomDrawer;
        public bool Bench;
        /// <summary>
        /// The bench body is one inch lower when a door is fitted. The bench profile in RenderBench
        /// adds the same inch when there is no door.
        /// </summary>
        private float BenchHeight => Door ? 15f : 16f;
        /// <summary>
        /// Box reach from the front offset to the back. With Depth 18 the box is 11 deep.
        /// </summary>
        private float LockableBoxDepth => Depth - 7f;

        // Location Settings
        public LockerPositionEnum LockerPosition;

        // Door Settings
        public bool Door;
        public int DoorCount;
        public DoorSideEnum DoorSide;
        public LockMechanismEnum LockingMechanism;
        /// <summary>
        /// Quoted only when Door is set, with an empty colour. It is rendered only from RenderDoor,
        /// so it also needs a door to appear in 3D.
        /// </summary>
        public int DocumentHolder;
        public int Door3HooksBracket;

        // Top elements
        public int SlopedTop;
        public bool USBPowerOutlet;
        public bool VentilatedLiningSloped;

        // Others
        public string LockerColor;
        public string AccessoriesColor;
        /// <summary>
        /// When set, InitializeZone repositions the linked systems so they sit in a row, each Width
        /// further along the current rotation.
        /// </summary>
        public bool SystemCountSnap;
        /// <summary>
        /// Looked up from the colour chart on every access, so a changed colour name takes effect
        /// on the next render.
        /// </summary>
        Material3D LockerMaterial => ColorChart.GetMaterial(LockerColor);
        Material3D AccessoriesMaterial => ColorChart.GetMaterial(AccessoriesColor);

        /// <summary>
        /// Depth / sin(90° - θ) is the slope's hypotenuse, so the square root gives the rise Depth
        /// × tan θ. With Depth 18 and θ 45 the rise is 18; with θ 30 it is about 10.39. The width
        /// leaves room for three widths, one depth and a margin of 10: Width 24 and Depth 18 give
        /// 100.
        /// </summary>
        RectangleF ElevationBounds
        {
            get
            {
                double innerL = Depth / Math.Sin(MathHelper.DegreesToRadians(90 - SlopedTop));
                float differenceD = SlopedTop == 0 ? BaseHeight : (float)Math.Sqrt(Math.Pow(innerL, 2) - Math.Pow(Depth, 2));
                return new RectangleF(0, 0, Width * 2 + Depth + Width + 10, Height + differenceD + 10);
            }
        }

        /// <summary>
        /// Shared by all instances and loaded on first use of Value. Render calls use ?. so an
        /// unassigned loader or a null model simply draws nothing.
        /// </summary>
        public static AsyncLazy<IDrawable3D> DocumentHolder3D { get; set; }

        public static AsyncLazy<IDrawable3D> TripleHook3D { get; set; }

        public static AsyncLazy<IDrawable3D> LockElectronic3D { get; set; }

        public static AsyncLazy<IDrawable3D> LockCombination3D { get; set; }

        public static AsyncLazy<IDrawable3D> LockKeyed3D { get; set; }

        public static AsyncLazy<IDrawable3D> Handle3D { get; set; }

        public static AsyncLazy<IDrawable3D> Padlock3D { get; set; }

        /// <summary>
        /// Each construction assigns fresh loaders to the static properties, replacing the ones
        /// every other instance reads from.
        /// </summary>
        public PersonalLockerSystem()
            : base()
        {
            DocumentHolder3D = new AsyncLazy<IDrawable3D>(
                 () => Platform.Factory.LoadSTEP(new MemoryStream(TortatiaResources.LockerDocumentHolder))
            );
            TripleHook3D = new AsyncLazy<IDrawable3D>(
                 () => Platform.Factory.LoadSTEP(new MemoryStream(TortatiaResources.LockerTripleHook))
            );
            LockElectronic3D = new AsyncLazy<IDrawable3D>(
                  () => Platform.Factory.LoadSTEP(new MemoryStream(TortatiaResources.LockerLockElectronic3D))
            );
            LockCombination3D = new AsyncLazy<IDrawable3D>(
                  () => Platform.Factory.LoadSTEP(new MemoryStream(TortatiaResources.LockerLockCombination3D))
            );
            LockKeyed3D = new AsyncLazy<IDrawable3D>(
                  () => Platform.Factory.LoadSTEP(new MemoryStream(TortatiaResources.LockerLockKeyed3D))
            );
            Handle3D = new AsyncLazy<IDrawable3D>(
                  () => Platform.Factory.LoadSTEP(new MemoryStream(TortatiaResources.LK_231_441_001))
            );
            Padlock3D = new AsyncLazy<IDrawable3D>(
                  () => Platform.Factory.LoadSTEP(new MemoryStream(TortatiaResources.LK_231_361_001))
            );
            // Elevation sizing for this system is also given by GetElevationSize, which returns
            // ElevationBounds.
            ElevationUtility = new DefaultElevationUtility(this);

        }
            

        /// <summary>
        /// The footprint is Width by Depth, with BenchDepth added in front when a bench is chosen.
        /// doConfigure is not read here.
        /// </summary>
        protected override void InitializeZone(bool doConfigure)
        {
            float width = this.Width;
            float depth = this.Depth;

            float x = 0;
            float y = 0;
            float a = 0;

            if (Bench)
            {
                depth += BenchDepth;
            }

            // x, y and a are still 0 here. Only the snapping loop below reads them after this.
            RectangleF r = new RectangleF(x, y, width, depth);

            // A zero width or depth falls back to 24 so the zone is never empty. A footprint of 0
            // by 18 becomes 24 by 18.
            if (r.Width.Equals(0))
            {
                r.Width = 24f;
            }

            if (r.Height.Equals(0))
            {
                r.Height = 24f;
            }

            this.Zone = r;

            // The system size is the locker body only; the Zone above may be deeper by the bench.
            System.Width = Width;
            System.Height = Depth;

            // The snapping below takes its origin from entries whose IsRef is false and places
            // every following entry relative to that origin.
            var references = (this.SystemRef as SystemRef).References(true);

            // Snaps between multiple lockers
            int count = 1;
             // count counts every entry, including the origin. Origin (10, 0), rotation 0 and
             // Width 24 place the entries at x = 10, 34, 58 and so on. With rotation 90 they step
             // along y instead.
             if (SystemCountSnap)
            {
                foreach (SystemRef s in references)
                {
                    if (!s.IsRef)
                    {
                        x = s.X;
                        y = s.Y;
                        a = s.Rotation;
                    }
                    // cos and sin of the rotation give the direction of the row, so the spacing
                    // stays one Width along the rotated front edge.
                    s.X = x + (count - 1) * ((float)Math.Cos(MathService.Deg2Rad(a)) * Width);
                    s.Y = y + (count - 1) * ((float)Math.Sin(MathService.Deg2Rad(a)) * Width);
                    s.Rotation = a;
                    count++;
                }
            }
        }
        

        /// <summary>
        /// Wraps the section in an elevation context, though the returned size does not depend on
        /// the context.
        /// </summary>
        public RectangleF GetElevationFullSize(Section section)
        {
            return GetElevationSize(new SectionElevationContext(section));
        }

        /// <summary>
        /// The same bounds are returned for any context, so side and front views always share one
        /// drawing area.
        /// </summary>
        public override RectangleF GetElevationSize(ElevationContext context)
        {
            return ElevationBounds;
        }

        /// <summary>
        /// Starts from an empty region and adds the system path at the zone size, bench included.
        /// </summary>
        public override Region GetRegion(Object2D system)
        {
            Region region = new Region();
            region.MakeEmpty();
            region.Union(system.GetPath(0, 0, this.Zone.Width, this.Zone.Height));
            return region;
        }

        /// <summary>
        /// The name is set before any products are added. The locker line is always written before
        /// the accessory lines.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            quote.SetSystemName(this.GetName());
            CalculateLocker(quote);
            CalculateAccessories(quote);
        }

        /// <summary>
        /// Builds LK.{P|0}{D|0}{B|0}{pos}.{D|0}{doors}{hinge}{lock}.{D|0}{n}{h}.{W}0.{D}0.{H}0. Not
        /// perforated, bench, Left, one Right-hinged keyed door, no inside drawers, Width 12, Depth
        /// 18, Height 72 gives LK.0DBL.D1R3.000.120.180.720.
        /// </summary>
        private void CalculateLocker(BOM quote)
        {
            string perforatedSettings = Perforated ? "P" : "0"; 
            // A bench sets the drawer letter too, so "D" appears whenever either is chosen.
            string drawersBottom = BottomDrawer || Bench ? "D" : "0";
            string benchSettings = Bench ? "B" : "0";
            string lockersPosition = "";
            string doors = Door ? "D" : "0";
            // Each door-related field stays "0" when Door is false. DoorCount, side and lock are
            // ignored then.
            string doorCount = Door ? $"{DoorCount}" : "0";
            string doorHinge = "0";
            string doorLockMechanism = "0";
            string insideDrawers = InsideDrawers > 0 ? "D" : "0";
            string insideDrawersCount = InsideDrawers > 0 ? $"{InsideDrawers}" : "0";
            // The height is written with its default formatting, so 6 becomes "6" and 6.5 becomes
            // "6.5".
            string insideDrawersHeight = InsideDrawers > 0 ? $"{InsideDrawersHeight}" : "0";
            // The trailing "0" is appended to the formatted number: 12 becomes "120" and 12.5
            // becomes "12.50".
            string lockerWidth = $"{Width}0";
            string lockerDepth = $"{Depth}0";
            string lockerHeight = $"{Height}0";
            // LockerPositionEnum.None matches no case, so the first segment then has three
            // characters instead of four.
            switch (LockerPosition)
            {
                case LockerPositionEnum.Left:
                    lockersPosition = "L";
                    break;
                case LockerPositionEnum.Center:
                    lockersPosition = "C";
                    break;
                case LockerPositionEnum.Right:
                    lockersPosition = "R";
                    break;
                case LockerPositionEnum.Isolated:
                    lockersPosition = "0";
                    break;
            }
            if (Door)
            {
                switch (DoorSide)
                {
                    case DoorSideEnum.Left:
                        doorHinge = "L";
                        break;
                    case DoorSideEnum.Right:
                        doorHinge = "R";
                        break;
                    case DoorSideEnum.Double:
                        doorHinge = "D";
                        break;
                }
            }
            // Hinge and lock digits are only set with a door, so a doorless locker gives ".0000."
            // in that segment.
            if (Door)
            {
                switch (LockingMechanism)
                {
                    case LockMechanismEnum.Electronic:
                        doorLockMechanism = "1";
                        break;
                    case LockMechanismEnum.Combination:
                        doorLockMechanism = "2";
                        break;
                    case LockMechanismEnum.Keyed:
                        doorLockMechanism = "3";
                        break;
                    case LockMechanismEnum.Padlock:
                        doorLockMechanism = "4";
                        break;
                }
            }
            // Quantity is always 1 and the locker colour is passed along. The hinge and lock
            // values appear in this one code rather than as separate lines.
            quote.AddProduct(1, $"LK.{perforatedSettings}{drawersBottom}{benchSettings}{lockersPosition}.{doors}{doorCount}{doorHinge}{doorLockMechanism}.{insideDrawers}{insideDrawersCount}{insideDrawersHeight}.{lockerWidth}.{lockerDepth}.{lockerHeight}", "", LockerColor);
        }

        /// <summary>
        /// Each option adds at most one line. Shelves use quantity 1, while supports and brackets
        /// use their count as the quantity. Back parts are sized by Width and side parts by Depth:
        /// with Width 12, two straight back bars give 2 × LK.270.452.120.
        /// </summary>
        private void CalculateAccessories(BOM quote)
        {
            if (PlainShelf > 0)
            {
                quote.AddProduct(1, $"LK.260.121.014.{Width}0.{Depth}0", "", LockerColor);
            }
            if (PerforatedShelf > 0)
            {
                quote.AddProduct(1, $"LK.260.431.014.{Width}0.{Depth}0", "", LockerColor);
            }
            if (UniSupportBarStraightBack > 0)
            {
                quote.AddProduct(UniSupportBarStraightBack, $"LK.270.452.{Width}0", "", LockerColor);
            }
            if (UniSupportBarStraightSide > 0)
            {
                quote.AddProduct(UniSupportBarStraightSide, $"LK.270.452.{Depth}0", "", LockerColor);
            }
            if (UniSupportBarInclinedBack > 0)
            {
                quote.AddProduct(UniSupportBarInclinedBack, $"LK.270.453.{Width}0", "", LockerColor);
            }
            if (UniSupportBarInclinedSide > 0)
            {
                quote.AddProduct(UniSupportBarInclinedSide, $"LK.270.453.{Depth}0", "", LockerColor);
            }
            if (LockerBack3HooksBracket > 0)
            {
                quote.AddProduct(LockerBack3HooksBracket, $"LK.270.454.{Width}0", "", LockerColor);
            }
            if (LockerSide3HooksBracket > 0)
            {
                quote.AddProduct(LockerSide3HooksBracket, $"LK.270.454.{Depth}0", "", LockerColor);
            }
            // Left and right boxes differ only in the 111/112 family. Both are sized by Depth, and
            // the box width and height parts of the code are fixed.
            if (LockableBox)
            {
                switch (LockableBoxPosition)
                {
                    case LockableBoxPositionEnum.Left:
                        quote.AddProduct(1, $"LK.270.111.090.{Depth}0.120", "", LockerColor);
                        break;
                    case LockableBoxPositionEnum.Right:
                        quote.AddProduct(1, $"LK.270.112.090.{Depth}0.120", "", LockerColor);
                        break;
                }
            }
            // Side hooks and door hooks use the same code LK.270.455.090, so choosing both adds
            // two lines with that code.
            if (LockableBoxSideHooks)
            {
                quote.AddProduct(1, $"LK.270.455.090", "", LockerColor);
            }
            // With a lockable box, the half-width pole assembly (132) replaces the full-width one
            // (131).
            if (HangingBar)
            {
                quote.AddProduct(1, LockableBox ? $"LK.270.132.{Width}0.{Depth}0" : $"LK.270.131.{Width}0.{Depth}0", "", LockerColor);
            }
            if (Door3HooksBracket > 0)
            {
                quote.AddProduct(Door3HooksBracket, $"LK.270.455.090", "", LockerColor);
            }
            // Document holders are quoted only with a door and carry no colour.
            if (Door && DocumentHolder > 0)
            {
                quote.AddProduct(DocumentHolder, "LK.270.456.001", "", "");
            }
            if (VentilatedLiningSloped)
            {
                quote.AddProduct(1, $"LK.250.152.{Width}0.{Depth}0", "", LockerColor);
            }
            // Only 20, 30 and 45 add a top. Any other angle adds nothing here, although the
            // geometry still slopes.
            switch (SlopedTop)
            {
                case 20:
                    quote.AddProduct(1, $"LK.250.120.{Width}0.{Depth}0", "", LockerColor);
                    break;
                case 30:
                    quote.AddProduct(1, $"LK.250.130.{Width}0.{Depth}0", "", LockerColor);
                    break;
                case 45:
                    quote.AddProduct(1, $"LK.250.140.{Width}0.{Depth}0", "", LockerColor);
                    break;
            }
            if (PerforatedTrayBottomDrawer)
            {
                quote.AddProduct(1, $"LK.270.451.040.{Width}0.{Depth}0", "", LockerColor);
            }
            if (USBPowerOutlet)
            {
                quote.AddProduct(1, $"LK.270.121.{Width}0", "", LockerColor);
            }
        }

        /// <summary>
        /// Places the name 5.5 in from the system X and 5.5 below the top of the zone.
        /// </summary>
        private void DrawName(IGraphics2D drawer, RectangleF zone)
        {
            DrawName(drawer, X + 5.5f, zone.Y + zone.Height - 5.5f);
        }

        /// <summary>
        /// Plan view: a position tag under the name, width and length dimensions, then the
        /// footprint. A bench is drawn at the origin and the locker behind it, with a door swing or
        /// a dashed front line when there is no door.
        /// </summary>
        protected override void DrawPlan(IGraphics2D drawer)
        {
            string lockerPosition = "";
            switch (LockerPosition)
            {
                case LockerPositionEnum.Left:
                    lockerPosition = "[L]";
                    break;
                case LockerPositionEnum.Center:
                    lockerPosition = "[C]";
                    break;
                case LockerPositionEnum.Right:
                    lockerPosition = "[R]";
                    break;
                case LockerPositionEnum.Isolated:
                    lockerPosition = "[I]";
                    break;
                case LockerPositionEnum.None:
                    lockerPosition = "[O]";
                    break;
            }
            // Holds the zone used for text placement below; the dimensions read Zone directly.
            RectangleF r = GenericService.Get(this.GetZone());

            // Name
            DrawName(drawer, r);
            // The position tag sits one line (5.5) below the name. None draws "[O]".
            drawer.DrawText(X + 5.5f, Y + r.Height - 11f, lockerPosition ?? "", false);

            var a = GetAnnotationManager().Annotations();

            // Dims
            a.DimFullWidth.DrawHorizonal(drawer, new PointF(Zone.X, 2f), Zone.Width, -7);
            a.DimFullLength.DrawVertical(drawer, new PointF(0.5f, Zone.Y), Zone.Height, -5.5f, 0);

            // The bench translation and the dash and colour settings apply only until Restore.
            drawer.Save();
            if (Bench)
            {
                drawer.DrawRectangle(0, 0, Width, BenchDepth);
                drawer.Translate(0, BenchDepth);
            }
            drawer.DrawRectangle(0, 0, Width, Depth);
            // Left and Right draw one arc sized to the full Width from their front corners. Double
            // draws two half-width arcs, one from each corner.
            if (Door)
            {
                switch (DoorSide)
                {
                    case DoorSideEnum.Left:
                        drawer.DrawArc(0, 0, Width, Width, 270, 0);
                        break;
                    case DoorSideEnum.Right:
                        drawer.DrawArc(Width, 0, Width, Width, 180, 270);
                        break;
                    case DoorSideEnum.Double:
                        drawer.DrawArc(0, 0, Width / 2, Width / 2, 270, 0);
                        drawer.DrawArc(Width, 0, Width / 2, Width / 2, 180, 270);
                        break;
                }
            }
            else
            {
                drawer.SetDashMode(true);
                drawer.SetColor(Color.White, Color.Black);
                drawer.DrawLine(0, 0, Width, 0);
            }
            drawer.Restore();

        }

        /// <summary>
        /// Bench comes first because RenderBench ends by shifting the origin BenchDepth forward
        /// outside its own Save/Restore. That shift moves everything after it behind the bench, and
        /// only this method's Restore removes it.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(LockerMaterial);
            // Bench
            if (Bench)
            {
                RenderBench(drawer);
            }

            // Locker
            RenderLocker(drawer);

            // The door is rendered last, so the locker material is set again inside RenderDoor
            // after the lock and accessory models.
            if (BottomDrawer)
            {
                RenderBottomDrawer(drawer);
            }

            if (LockableBox)
            {
                RenderLockableBox(drawer);
            }
            
            // Hanging Bar
            if (HangingBar)
            {
                RenderHangingBars(drawer);
            }

            // Doors
            if (Door)
            {
                RenderDoor(drawer);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Computes topInsideDrawersTop as the height where the top inside drawer starts, then
        /// hides back and side accessories once it reaches 30. Six drawers of 6 go 2, 8, 14, 20,
        /// 26, 32, so 32 hides them. Two drawers of 6 stop at 8 and keep them. The body and top are
        /// drawn after the accessories.
        /// </summary>
        private void RenderLocker(IDrawer3D drawer)
        {
            // One drawer starts from BenchTopHeight (1.5) and several from BaseHeight (2). A
            // bottom drawer adds 16 to the running total, so fewer drawers fit under 36.
            float topInsideDrawersTop = InsideDrawers > 1 ? BaseHeight : BenchTopHeight;
            int count = 1;
            float accumulator = topInsideDrawersTop + InsideDrawersHeight + (BottomDrawer ? 16f : 0f);
            while (accumulator < 36f)
            {
                if (count >= InsideDrawers)
                {
                    break;
                }
                else
                {
                    count++;
                    topInsideDrawersTop = accumulator;
                    // Adds one drawer height to the total; the outer assignment stores the same
                    // sum again.
                    accumulator = accumulator += InsideDrawersHeight;
                }
            }
            // With no inside drawers the loop stops at once.
            // The result is reset here so the accessories are not hidden.
            if (InsideDrawers == 0)
            {
                topInsideDrawersTop = 0;
            }
            drawer.Save();
            if (PlainShelf > 0)
            {
                RenderPlainShelf(drawer);
            }
            // Side hook brackets are drawn regardless of the drawer height; the back ones and the
            // support bars need it to stay under 30.
            if (LockerBack3HooksBracket > 0 && topInsideDrawersTop < 30f)
            {
                RenderLockerBack3HooksBracket(drawer);
            }
            if (LockerSide3HooksBracket > 0)
            {
                RenderLockerSide3HooksBracket(drawer);
            }
            if (UniSupportBarStraightBack > 0)
            {

                // The straight back bar is drawn when there is no lockable box, unless the back
                // bracket count is negative.
                if (LockerBack3HooksBracket < 0 || !LockableBox)
                {
                    if (topInsideDrawersTop < 30f)
                    {
                        RenderUniSupportBarStraightBack(drawer);
                    }
                }                

            }
            if (UniSupportBarInclinedBack > 0)
            {
                // Straight and inclined back bars share one height, so the inclined one is drawn
                // only when no straight back bar is chosen.
                if (UniSupportBarStraightBack < 1 && topInsideDrawersTop < 30f)
                {
                    RenderUniSupportBarInclinedBack(drawer);
                }                
            }
            if (UniSupportBarStraightSide > 0 && topInsideDrawersTop < 30f)
            {
                RenderUniSupportBarStraightSide(drawer);
            }
            if (UniSupportBarInclinedSide > 0 && topInsideDrawersTop < 30f)
            {
                RenderUniSupportBarInclinedSide(drawer);
            }
            if (InsideDrawers > 0)
            {
                RenderInsideDrawer(drawer);
            }
            if (USBPowerOutlet)
            {
                RenderUSBPowerCutout(drawer);
            }

            // Accessory helpers change the material, so the locker material is set again before
            // the body. The plinth comes first, then two side walls and the back wall, each
            // LockerHeight tall on top of the plinth.
            drawer.SetMaterial(LockerMaterial);
            drawer.DrawCube(Width, Depth, BaseHeight);
            drawer.Translate(0, 0, BaseHeight);
            drawer.DrawCube(WallThickerSide, Depth, LockerHeight);
            drawer.DrawCube(Width - WallThickerSide, 0, 0, WallThickerSide, Depth, LockerHeight);
            drawer.DrawCube(0, Depth - WallThickerSide, 0, Width, WallThickerSide, LockerHeight);
            drawer.Translate(0, 0, LockerHeight);
            // Same rise as ElevationBounds: Depth × tan(SlopedTop). At 0 it is BaseHeight, giving
            // a flat 2-inch cap.
            double innerL = Depth / Math.Sin(MathHelper.DegreesToRadians(90 - SlopedTop));
            double differenceD = SlopedTop == 0 ? BaseHeight : Math.Sqrt(Math.Pow(innerL, 2) - Math.Pow(Depth, 2));
            // Side profile of the top: one edge at BaseHeight and the other at the computed rise,
            // extruded across the full Width after the origin is turned into the side plane.
            Vertex3[] sideDrawPoints = new Vertex3[] { new Vertex3(0, 0), new Vertex3(Depth, 0), new Vertex3(Depth, BaseHeight), new Vertex3(0, differenceD) };
            drawer.SetOrigin(Width, Depth, 0, 90, 0, -90);
            drawer.DrawExtrusion(sideDrawPoints, Width);
            drawer.Restore();
        }

        /// <summary>
        /// Stacks drawer boxes upward from 20.5 with a bottom drawer or from BaseHeight without.
        /// Each is the interior width by Depth - 1.625, starting 1 in from the front. The first is
        /// drawn before the loop and the loop adds more until the count is met or the running total
        /// reaches 36. A top slab of 2 (several drawers) or 1.5 (one drawer) then goes one drawer
        /// height above the last.
        /// </summary>
        private void RenderInsideDrawer(IDrawer3D drawer)
        {
            float topInsideDrawersTop = InsideDrawers > 1 ? BaseHeight : BenchTopHeight;
            int count = 1;
            drawer.Save();
            drawer.SetMaterial(LockerMaterial);
            drawer.Translate(WallThickerSide, 1f, BottomDrawer ? 20.5f : BaseHeight);
            drawer.DrawCube(0, 0, 0, Width - 1.25f, Depth - 1f - WallThickerSide, InsideDrawersHeight);
            float accumulator = topInsideDrawersTop + InsideDrawersHeight + (BottomDrawer ? 16f : 0f);
            while (accumulator < 36f)
            {
                // Uses == rather than >=, which matches the >= loop in RenderLocker for every
                // positive count since count starts at 1.
                if (count == InsideDrawers)
                {
                    break;
                }
                else
                {
                    drawer.Translate(0, 0, InsideDrawersHeight);
                    drawer.DrawCube(0, 0, 0, Width - 1.25f, Depth - 1f - WallThickerSide, InsideDrawersHeight);
                    count++;
                    accumulator = accumulator += InsideDrawersHeight;
                }
            }
            drawer.DrawCube(0, 0, InsideDrawersHeight, Width - 1.25f, Depth - 1f - WallThickerSide, topInsideDrawersTop);
            drawer.Restore();
        }

        /// <summary>
        /// A 3-deep, 6-tall housing against the back wall, 6 below the top of the body. A 2.5 by
        /// 1.25 face is centred across the interior: (Width - 1.25)/2 - 1.25 puts its middle at the
        /// centre.
        /// </summary>
        private void RenderUSBPowerCutout(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(WallThickerSide, Depth - 3f - WallThickerSide, BaseHeight + LockerHeight - 6f);
            drawer.DrawCube(Width - 1.25f, 3, 6);
            drawer.DrawCube((Width - 1.25f) / 2 - 1.25f, -.25f, 2.375, 2.5, 0.25f, 1.25f);
            drawer.Restore();
        }

        /// <summary>
        /// A 2-tall grey rail across the interior of the back wall, 5 below the shelf line, or 12
        /// lower again when a lockable box occupies that space. The hook model is then centred by
        /// moving half its 9-inch span left of mid-width.
        /// </summary>
        private void RenderLockerBack3HooksBracket(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(Color.Gray);
            drawer.Translate(WallThickerSide, Depth - WallThickerSide, BaseHeight + LockerHeight - LockableBoxTopOffset - (LockableBox ? 12f : 0) - 5f);
            drawer.DrawCube(Width - 1.25f, -0.25f, 2);
            drawer.Translate(Width / 2 - 4.5f, 0, 0);
            PrepareWidth3HookBracketRender(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// The rail runs along the right wall, or along the left wall when the lockable box is on
        /// the right. In that case the hook model is also moved across the interior and mirrored
        /// with Scale(-1, 1, 1) so it faces inward.
        /// </summary>
        private void RenderLockerSide3HooksBracket(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(Color.Gray);
            drawer.Translate(Width - WallThickerSide, 0, BaseHeight + LockerHeight - LockableBoxTopOffset - 9f);
            drawer.DrawCube(LockableBoxPosition == LockableBoxPositionEnum.Right ? -Width + 1.25f + 0.25f : 0, 0, 0,
                -0.25f, Depth - WallThickerSide, 2);
            drawer.Translate(0, Depth / 2 + 4.5f, 0);
            drawer.Rotate(180, 0, 0, 1);
            if (this.LockableBoxPosition == LockableBoxPositionEnum.Right)
            {
                drawer.Translate(Width - 1.25f, 0, 0);
                drawer.Scale(-1, 1, 1);
            }
            PrepareDepth3HookBracketRender(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// The support-bar profile is built from five 0.06-thick plates: a 2-tall face, a 1.99-tall
        /// upper face offset back, and two ledges, giving about 4.37 in total. The side version
        /// turns the frame 90° about z to run along the depth. Its base sits 31 below the top of
        /// the body: with LockerHeight 72, 2 + 72 - 31 = 43.
        /// </summary>
        private void RenderUniSupportBarStraightSide(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.SetOrigin(0.685f, -WallThickerSide, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f - 5f, 0, 0, 90);
            drawer.DrawCube(WallThickerSide, -0.435f, 0, Depth - WallThickerSide, 0.06f, 2);
            drawer.DrawCube(WallThickerSide, -0.435f, 1.94f, Depth - WallThickerSide, 0.495f, 0.06f);
            drawer.DrawCube(WallThickerSide, 0, 2, Depth - WallThickerSide, 0.06f, 1.99f);
            drawer.DrawCube(WallThickerSide, -0.435f, 3.93f, Depth - WallThickerSide, 0.495f, 0.06f);
            drawer.DrawCube(WallThickerSide, -0.435f, 3.93f, Depth - WallThickerSide, 0.06f, 0.435f);

            drawer.Restore();
        }

        /// <summary>
        /// Same profile as the straight side bar, but it starts 4.125 in and is 7 shorter, so an
        /// 18-deep locker gets a bar 18 - 7 - 0.625 = 10.375 long.
        /// </summary>
        private void RenderUniSupportBarInclinedSide(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.SetOrigin(0.685f, -WallThickerSide, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f - 5f, 0, 0, 90);
            drawer.DrawCube(4.125f, -0.435f, 0, Depth - 7f - WallThickerSide, 0.06f, 2);
            drawer.DrawCube(4.125f, -0.435f, 1.94f, Depth - 7f - WallThickerSide, 0.495f, 0.06f);
            drawer.DrawCube(4.125f, 0, 2, Depth - 7f - WallThickerSide, 0.06f, 1.99f);
            drawer.DrawCube(4.125f, -0.435f, 3.93f, Depth - 7f - WallThickerSide, 0.495f, 0.06f);
            drawer.DrawCube(4.125f, -0.435f, 3.93f, Depth - 7f - WallThickerSide, 0.06f, 0.435f);

            drawer.Restore();
        }

        /// <summary>
        /// Runs across the interior width at the back wall, at the same height as the side bars.
        /// </summary>
        private void RenderUniSupportBarStraightBack(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.Translate(0, Depth - WallThickerSide, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f - 5f);
            drawer.DrawCube(WallThickerSide, -0.435f, 0, Width - 1.25f, 0.06f, 2);
            drawer.DrawCube(WallThickerSide, -0.435f, 1.94f, Width - 1.25f, 0.495f, 0.06f);
            drawer.DrawCube(WallThickerSide, 0, 2, Width - 1.25f, 0.06f, 1.99f);
            drawer.DrawCube(WallThickerSide, -0.435f, 3.93f, Width - 1.25f, 0.495f, 0.06f);
            drawer.DrawCube(WallThickerSide, -0.435f, 3.93f, Width - 1.25f, 0.06f, 0.435f);

            drawer.Restore();
        }
        /// <summary>
        /// Inset 4.125 from the left wall and 7 shorter than the interior width: with Width 24 the
        /// bar is 24 - 8.25 = 15.75 long.
        /// </summary>
        private void RenderUniSupportBarInclinedBack(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.Translate(0, Depth - WallThickerSide, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f - 5f);
            drawer.DrawCube(4.125f, -0.435f, 0, Width - 7f - 1.25f, 0.06f, 2);
            drawer.DrawCube(4.125f, -0.435f, 1.94f, Width - 7f - 1.25f, 0.495f, 0.06f);
            drawer.DrawCube(4.125f, 0, 2, Width - 7f - 1.25f, 0.06f, 1.99f);
            drawer.DrawCube(4.125f, -0.435f, 3.93f, Width - 7f - 1.25f, 0.495f, 0.06f);
            drawer.DrawCube(4.125f, -0.435f, 3.93f, Width - 7f - 1.25f, 0.06f, 0.435f);

            drawer.Restore();
        }

        /// <summary>
        /// Draws the plinth, two side panels, a front profile, the top cap and a wood seat with a
        /// rounded front edge, all within BenchDepth in front of the body. After the final Restore
        /// it moves the caller's origin forward by BenchDepth; Render relies on that to place the
        /// locker behind the bench.
        /// </summary>
        private void RenderBench(IDrawer3D drawer)
        {
            drawer.Save();

            // Bench
            drawer.SetMaterial(LockerMaterial);
            drawer.DrawCube(Width, BenchDepth, BaseHeight);
            drawer.Translate(0, 0, BaseHeight);
            drawer.Save();
            drawer.DrawCube(WallThickerSide, BenchDepth, BenchHeight);
            drawer.Translate(WallThickerSide, 0, 0);
            drawer.DrawCube(Width - 1.25f, 0, 0, WallThickerSide, BenchDepth, BenchHeight);
            // Front panel profile. With a door, 13.415 plus the 1.585 lip extruded next gives 15,
            // the door-case BenchHeight. Without a door both rise by 1 to match 16.
            Vertex3[] sideDrawPoints = new Vertex3[] { new Vertex3(0, 0), new Vertex3(0, 13.415f + (Door ? 0 : 1)), new Vertex3(WallThickerSide, 12.8f + (Door ? 0 : 1)), new Vertex3(WallThickerSide, 0) };
            drawer.SetOrigin(Width - 1.25f, WallThickerSide, 0, 90, 0, -90);
            drawer.DrawExtrusion(sideDrawPoints, Width - WallThickerSide - WallThickerSide);
            Vertex3[] sideDrawPoints2 = new Vertex3[] { new Vertex3(0, 0), new Vertex3(0, 1.585f), new Vertex3(WallThickerSide, 1.585f), new Vertex3(WallThickerSide, 0.96f), new Vertex3(0, 0.96f) };
            drawer.Translate(0, 13.415f + (Door ? 0 : 1), 0);
            drawer.DrawExtrusion(sideDrawPoints2, Width - WallThickerSide - WallThickerSide);
            drawer.Restore();
            drawer.Translate(0, 0, BenchHeight);
            drawer.DrawCube(Width, BenchDepth, BenchTopHeight);

            // Wood Bench
            drawer.Translate(0, 0, BenchTopHeight);
            // The seat uses a fixed chart material rather than LockerColor or AccessoriesColor.
            drawer.SetMaterial(ColorChart.GetMaterial("YA.ANNIG"));
            drawer.Translate(0, 0.5f, 0);
            drawer.DrawCube(Width, 10f, 1f);
            drawer.Translate(0.05f, 0, 0.5f);
            drawer.Rotate(90, 0, 1, 0);
            drawer.DrawCylinder(0.5f, Width - 0.1f);

            drawer.Restore();
            drawer.Translate(0, BenchDepth, 0);
        }

        /// <summary>
        /// A 16-tall drawer front on the plinth, then a 2.125 rail from 18 to 20.125, just under
        /// the 20.5 where the door and inside drawers start with a bottom drawer.
        /// </summary>
        private void RenderBottomDrawer(IDrawer3D drawer)
        {
            drawer.Save();

            // Bottom drawer
            drawer.SetMaterial(LockerMaterial);
            drawer.DrawCube(WallThickerSide, 0, BaseHeight, Width - WallThickerSide - WallThickerSide, Depth - WallThickerSide - WallThickerSide, 16f);
            drawer.DrawCube(WallThickerSide, 0, 18f, Width - WallThickerSide - WallThickerSide, Depth - WallThickerSide - WallThickerSide, 2.125f);

            drawer.Restore();
        }

        /// <summary>
        /// The box hangs with its top 14 below the body top and sits 3.4 back from the front. A
        /// holder plate 1.27 wide and 9.125 tall, starting 1.44 up, fills the gap between the wall
        /// and the box. The right case uses negative offsets from the right wall to mirror the left
        /// one.
        /// </summary>
        private void RenderLockableBox(IDrawer3D drawer)
        {
            drawer.Save();
            switch (LockableBoxPosition)
            {
                case LockableBoxPositionEnum.Left:
                    drawer.Translate(WallThickerSide, LockableBoxBackOffset, BaseHeight + LockerHeight - LockableBoxTopOffset - LockableBoxHeight);
                    drawer.DrawCube(0.025f, 0, LockableBoxHolderOffset, LockableBoxSideOffset - 0.025f, WallThickerSide, LockableBoxHolderHeight);
                    drawer.Translate(LockableBoxSideOffset, 0, 0);
                    drawer.DrawCube(LockableBoxWidth, LockableBoxDepth, LockableBoxHeight);
                    break;
                case LockableBoxPositionEnum.Right:
                    drawer.Translate(Width - WallThickerSide, LockableBoxBackOffset, BaseHeight + LockerHeight - LockableBoxTopOffset - LockableBoxHeight);
                    drawer.DrawCube(-LockableBoxSideOffset, 0, LockableBoxHolderOffset, LockableBoxSideOffset - 0.025f, WallThickerSide, LockableBoxHolderHeight);
                    drawer.Translate(-LockableBoxWidth - LockableBoxSideOffset, 0, 0);
                    drawer.DrawCube(LockableBoxWidth, LockableBoxDepth, LockableBoxHeight);
                    break;
            }
            drawer.Restore();
        }

        /// <summary>
        /// Both branches centre the pole at half the depth: Depth/2 - 6 plus the extra 6 gives
        /// Depth/2. Rotating about y does not change y. Beside a lockable box the pole is Width - 9
        /// long (15 for Width 24) and sits on the side away from the box.
        /// </summary>
        private void RenderHangingBars(IDrawer3D drawer)
        {
            drawer.Save();
            if (LockableBox)
            {
                float differenceHeight = 6f - (12f - Depth / 2);
                float spaceWithoutLockableBox = 15f - (24f - Width);
                drawer.Translate(LockableBoxPosition == LockableBoxPositionEnum.Right ? WallThickerSide : Width - WallThickerSide - spaceWithoutLockableBox, 6f, BaseHeight + LockerHeight - 17.45f);
                drawer.Rotate(90, 0, 1, 0);
                drawer.Translate(0, differenceHeight, 0);
                drawer.DrawCylinder(0.6575f, spaceWithoutLockableBox);
            }
            else
            {
                float differenceHeight = 6f - (12f - Depth / 2);
                // Without a shelf, the full-width pole sits at a fixed 63 above the floor rather
                // than 17.45 below the body top.
                drawer.Translate(WallThickerSide, differenceHeight, PlainShelf > 0 || PerforatedShelf > 0 ? BaseHeight + LockerHeight - 17.45f : 63);
                drawer.Rotate(90, 0, 1, 0);
                drawer.Translate(0, 6f, 0);
                drawer.DrawCylinder(0.6575f, Width - 1.25f);
            }
            drawer.Restore();
        }

        /// <summary>
        /// The frame starts at the hinge edge, at the door's bottom, and is turned 90° about z so
        /// the door stands open, reaching Width forward of the front. The y mirror flips the door
        /// for a right hinge. Lock and accessories are drawn in this frame before the panel.
        /// </summary>
        private void RenderDoor(IDrawer3D drawer)
        {
            drawer.Save();

            // Lock point
            float oX = DoorSide == DoorSideEnum.Left ?  DoorDepth : Width - DoorDepth;
            drawer.SetOrigin(oX, -Width, BaseHeight + (BottomDrawer ? DoorWithBottomDrawerOffset : 0), 0, 0, 90);
            drawer.Scale(1, DoorSide == DoorSideEnum.Left ? 1 : -1, 1);
            if (Door3HooksBracket > 0)
            {
                RenderDoor3HooksBracket(drawer);
            }
            if (DocumentHolder > 0)
            {
                RenderDoorDocumentHolder(drawer);
            }
            // Electronic and Padlock draw only their model; Combination and Keyed add the shared
            // handle.
            switch (LockingMechanism)
            {
                case LockMechanismEnum.Electronic:
                    RenderLockerLockElectronic(drawer);
                    break;
                case LockMechanismEnum.Combination:
                    RenderLockerLockCombination(drawer);
                    RenderHandle(drawer);
                    break;
                case LockMechanismEnum.Keyed:
                    RenderLockerLockKeyed(drawer);
                    RenderHandle(drawer);
                    break;
                case LockMechanismEnum.Padlock:
                    RenderPadlock(drawer);
                    break;
            }
            drawer.SetMaterial(LockerMaterial);
            drawer.DrawCube(Width, DoorDepth, DoorHeight);

            drawer.Restore();
        }

        /// <summary>
        /// Each lock helper subtracts the door's own base (20.5 or 2) from a fixed height. The lock
        /// then stays at the same height above the floor, 41.1 here and 43 for the others, with or
        /// without a bottom drawer.
        /// </summary>
        private void RenderLockerLockElectronic(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(1.6875f, 1.67f, 41.1 - (BottomDrawer ? 20.5f : 2), 90, 0, 180);
            drawer.Scale(-1, 1, 1);
            LockElectronic3D?.Value?.Render(drawer);
            drawer.Restore();
        }
        private void RenderLockerLockCombination(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(1.6875f, 0.6f, 43f - (BottomDrawer ? 20.5f : 2f), 90, 0, 180);
            LockCombination3D?.Value?.Render(drawer);
            drawer.Restore();
        }

        private void RenderLockerLockKeyed(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(1.6875f, 1.18f, 43 - (BottomDrawer ? 20.5f : 2), 90, 0, 180);
            drawer.Scale(-1, 1, 1);
            LockKeyed3D?.Value?.Render(drawer);
            drawer.Restore();
        }

        private void RenderPadlock(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(1.6875f, 1.18f, 43 - (BottomDrawer ? 20.5f : 2), 90, 0, 180);
            Padlock3D?.Value?.Render(drawer);
            drawer.Restore();
        }

        private void RenderHandle(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(1.6875f, 1.18f, 43 - (BottomDrawer ? 20.5f : 2), 90, 0, 180);
            Handle3D?.Value?.Render(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// 0.39370078 is 1/2.54, the centimetre-to-inch ratio. The SetOrigin offsets after the
        /// scale are in the model's units: 11.45 / 2.54 ≈ 4.5 in, half the 9-inch hook bracket.
        /// </summary>
        private void PrepareWidth3HookBracketRender(IDrawer3D drawer)
        {
            drawer.Save();
            float scaleFactor = 0.39370078f;
            drawer.Scale(scaleFactor, scaleFactor, scaleFactor);
            drawer.SetOrigin(11.45f, -1.35f, 3.95f, 90, 0, 0);
            TripleHook3D?.Value?.Render(drawer);
            drawer.Restore();
        }

        private void PrepareDepth3HookBracketRender(IDrawer3D drawer)
        {
            drawer.Save();
            float scaleFactor = 0.39370078f;
            drawer.Scale(scaleFactor, scaleFactor, scaleFactor);
            // The x offset is half of 1.076 in converted to model units (1.076 × 2.54 / 2 ≈ 1.37)
            // plus 0.02. 11.43 model units is 4.5 in, matching the move to the bracket centre.
            drawer.SetOrigin(0.0199995041f + 1.076f / scaleFactor / 2, 11.43f, 3.95f, 90, 0, 90);
            TripleHook3D?.Value?.Render(drawer);
            drawer.Restore();
        }

         /// <summary>
         /// Scales by the same 1/2.54 as the hook brackets before placing the holder model.
         /// </summary>
         private void PrepareDocumentHolderRender(IDrawer3D drawer)
        {
            drawer.Save();
            float scaleFactor = 0.39370078f;
            drawer.Scale(scaleFactor, scaleFactor, scaleFactor);
            drawer.SetOrigin(15.85f, -2.4f, 6.5f, 90, 0, 0);
            DocumentHolder3D?.Value?.Render(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Centres the 9-inch bracket on the door 6 below the door's top edge.
        /// </summary>
        private void RenderDoor3HooksBracket(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Width / 2 - 4.5f, 0, DoorHeight - 6f);
            PrepareWidth3HookBracketRender(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// 5.315 is half the 10.63 holder width used in the front elevation, so the holder is
        /// centred across the door at half its height.
        /// </summary>
        private void RenderDoorDocumentHolder(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(Width / 2 - 5.315f, 0, DoorHeight / 2);
            PrepareDocumentHolderRender(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// A 1.5-thick slab across the interior at the LockableBoxTopOffset line, 14 below the body
        /// top.
        /// </summary>
        private void RenderPlainShelf(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(WallThickerSide, 0, BaseHeight + LockerHeight - LockableBoxTopOffset);
            drawer.DrawCube(Width - 1.25f, Depth - WallThickerSide, 1.5);
            drawer.Restore();
        }

        /// <summary>
        /// Draws the same slab and position as RenderPlainShelf.
        /// </summary>
        private void RenderPerforatedShelf(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(WallThickerSide, 0, BaseHeight + LockerHeight - LockableBoxTopOffset);
            drawer.DrawCube(Width - 1.25f, Depth - WallThickerSide, 1.5);
            drawer.Restore();
        }

        /// <summary>
        /// Draws dimensions, then the side view, then the front view shifted right by Depth + Width
        /// + 20, then the legend beyond the front view. With a right-hinged door the side view is
        /// mirrored, so oX, oX2 and oX3 move the dimension anchors to the mirrored positions.
        /// </summary>
        public override void DrawElevation(IGraphics2D drawer, ElevationContext context)
        {
            float oX = 0;
            float oX2 = 0;
            float oX3 = 0;
            double innerL = Depth / Math.Sin(MathHelper.DegreesToRadians(90 - SlopedTop));
            float differenceD = SlopedTop == 0 ? BaseHeight : (float)Math.Sqrt(Math.Pow(innerL, 2) - Math.Pow(Depth, 2));
            Dimension2D dim1 = new Dimension2D();
            Dimension2D dim2 = new Dimension2D();
            Dimension2D dim3 = new Dimension2D();
            Dimension2D dim4 = new Dimension2D();
            Dimension2D dimBottom = new Dimension2D();
            Legend legend = Legend.Instance;
            if (Door && DoorSide == DoorSideEnum.Right)
            {
                oX += Width + Depth;
                oX2 += Width;
                if (Bench)
                {
                    oX3 += Width - BenchDepth;
                }
            }

            // Overall height including the sloped rise, and beside it the height with a flat cap.
            // The offsets subtract oX so both stay left of the mirrored view.
            dim1.DrawVertical(drawer, new PointF(oX, this.Zone.Y), (BaseHeight + LockerHeight + differenceD), -15 - oX, 0);
            dim2.DrawVertical(drawer, new PointF(oX, this.Zone.Y), (BaseHeight + LockerHeight + BaseHeight), -5 - oX, 0);

            if (Door) // if door
            {
                // Spans the body depth plus the open door, at the 20.5 height.
                dim4.DrawHorizonal(drawer, new PointF(0, 20.5f), Depth + Width, -36);
            }

            if (Bench) // if bench
            {
                dimBottom.DrawHorizonal(drawer, new PointF(oX3, 0), Depth + BenchDepth, -10);
            }

            dim3.DrawHorizonal(drawer, new PointF(oX2, 0), Depth, -5);

            // Cleared after the dimensions and before any view helper runs, so only labels added
            // by this drawing appear in the legend.
            Legend.Instance.Clear();
            drawer.Save();
            DrawElevationSide(drawer);
            drawer.Translate(Depth + Width + 20f, 0);
            Dimension2D dim5 = new Dimension2D();
            Dimension2D dim6 = new Dimension2D();
            if (Door)
            {
                dim6.DrawHorizonal(drawer, new PointF(0, 20.5f), Width + Width, -31);
            }
            // Puts the width dimension under the body, which DrawElevationFront shifts right by
            // Width for a left hinge.
            dim5.DrawHorizonal(drawer, new PointF(DoorSide == DoorSideEnum.Left ? Width : 0, 0), Width, -5);
            DrawElevationFront(drawer);
            legend.Draw(drawer, Width + Width + 15f, LockerHeight);
            drawer.Restore();
        }

        /// <summary>
        /// Title above the tallest point, then the body, the open door and the bench. For a right
        /// hinge the view is moved right and mirrored with Scale(-1, 1) so the door still opens
        /// away from the body.
        /// </summary>
        private void DrawElevationSide(IGraphics2D drawer)
        {
            drawer.Save();
            double innerL = Depth / Math.Sin(MathHelper.DegreesToRadians(90 - SlopedTop));
            float differenceD = SlopedTop == 0 ? BaseHeight : (float)Math.Sqrt(Math.Pow(innerL, 2) - Math.Pow(Depth, 2));

            float x = (Depth + Width) / 2;
            float y = Height + differenceD + 20f;
            string doorOpen = Door ? "WITH DOOR OPENED 90°" : "";
            string title = "SIDE VIEW " + doorOpen;
            drawer.DrawText(x, y, title, false);
            drawer.Restore();

            // Main Locker
            drawer.Save();
            if (Door && DoorSide == DoorSideEnum.Right)
            {
                float depth = Depth;
                // This branch already requires Door, so depth here is always Depth + Width and the
                // bench case is not reached.
                if (Door)
                {
                    depth += Width;
                }
                else if (Bench)
                {
                    depth += BenchDepth;
                }
                drawer.Translate(depth, 0);
                drawer.Scale(-1, 1);
            }
            DrawSideLocker(drawer);
            if (Door)
            {
                DrawSideDoor(drawer);
            }
            if (Bench)
            {
                DrawSideBench(drawer);
            }
            drawer.Restore();
        }
        /// <summary>
        /// Plinth, body and the same top profile as the 3D model, drawn from the body top up.
        /// </summary>
        private void DrawSideLocker(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(0, 0, Depth, BaseHeight);
            drawer.DrawRectangle(0, BaseHeight, Depth, LockerHeight);
            double innerL = Depth / Math.Sin(MathHelper.DegreesToRadians(90 - SlopedTop));
            float differenceD = SlopedTop == 0 ? BaseHeight : (float)Math.Sqrt(Math.Pow(innerL, 2) - Math.Pow(Depth, 2));
            GenericCollection<PointF> points = new GenericCollection<PointF> { new PointF(0, 0), new PointF(Depth, 0), new PointF(Depth, BaseHeight), new PointF(0, differenceD) };
            drawer.Translate(0, BaseHeight + LockerHeight);
            drawer.DrawPolygon(points);
            drawer.Restore();
        }

        /// <summary>
        /// The open door as a Width-long rectangle in front of the body, starting at its base of
        /// 20.5 or BaseHeight.
        /// </summary>
        private void DrawSideDoor(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(Depth, (BottomDrawer ? 20.5f : BaseHeight));
            drawer.DrawRectangle(0, 0, Width, DoorHeight);
            DrawSideLock(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// The same subtraction as in the 3D lock keeps this 3.875 by 7.25 lock outline at 41.1
        /// above the floor, at the far edge of the open door.
        /// </summary>
        private void DrawSideLock(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(Width - 3.875, 41.1 - (BottomDrawer ? 20.5f : 2), 3.875, 7.25);
            drawer.Restore();
        }

        /// <summary>
        /// Plinth, bench body, a 2-high cap and a 1-high seat, drawn BenchDepth in front of the
        /// body.
        /// </summary>
        private void DrawSideBench(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(Depth, 0);
            drawer.DrawRectangle(0, 0, BenchDepth, BaseHeight);
            drawer.DrawRectangle(0, BaseHeight, BenchDepth, BenchHeight);
            drawer.DrawRectangle(0, BaseHeight + BenchHeight, BenchDepth, BaseHeight);
            drawer.DrawRectangle(0, BaseHeight + BenchHeight + BaseHeight, BenchDepth, 1f);
            drawer.Restore();
        }

        /// <summary>
        /// For a left hinge everything is shifted right by Width so the door, drawn at -Width,
        /// opens to the left inside the view. A bench takes precedence over a bottom drawer here,
        /// so with both only the bench is drawn.
        /// </summary>
        private void DrawElevationFront(IGraphics2D drawer)
        {
            drawer.Save();
            double innerL = Depth / Math.Sin(MathHelper.DegreesToRadians(90 - SlopedTop));
            float differenceD = SlopedTop == 0 ? BaseHeight : (float)Math.Sqrt(Math.Pow(innerL, 2) - Math.Pow(Depth, 2));
            float x = Width;
            float y = Height + differenceD + 20f;
            string doorOpen = Door ? "WITH DOOR FULLY OPENED" : "";
            string title = "FRONT VIEW " + doorOpen;
            drawer.DrawText(x, y, title, false);
            drawer.Translate(DoorSide == DoorSideEnum.Left ? Width : 0, 0);
            DrawFrontLocker(drawer);
            if (LockableBox)
            {
                DrawFrontLockableBox(drawer);
            }
            if (PlainShelf > 0 || PerforatedShelf > 0)
            {
                DrawFrontShelf(drawer);
            }
            if (InsideDrawers > 0)
            {
                DrawFrontInsideDrawer(drawer);
            }            
            if (Door)
            {
                DrawFrontDoor(drawer);
            }
            if (Bench)
            {
                DrawFrontBench(drawer);
            }
            else if (BottomDrawer)
            {
                DrawFrontBottomDrawer(drawer);
            }
            drawer.Restore();
        }

        /// <summary>
        /// Repeats the drawer-stack loop from RenderLocker so the same accessories are hidden once
        /// the top drawer starts at 30 or more. It draws those accessories, then the body outline,
        /// then legend labels for the ventilated lining, sloped top and mesh tray.
        /// </summary>
        private void DrawFrontLocker(IGraphics2D drawer)
        {
            float topInsideDrawersTop = InsideDrawers > 1 ? BaseHeight : BenchTopHeight;
            int count = 1;
            float accumulator = topInsideDrawersTop + InsideDrawersHeight + (BottomDrawer ? 16f : 0f);
            while (accumulator < 36f)
            {
                if (count >= InsideDrawers)
                {
                    break;
                }
                else
                {
                    count++;
                    topInsideDrawersTop = accumulator;
                    accumulator = accumulator += InsideDrawersHeight;
                }
            }
            if (InsideDrawers == 0)
            {
                topInsideDrawersTop = 0;
            }
            drawer.Save();
            if (HangingBar)
            {
                DrawFrontHangingBar(drawer);
            }
            if (LockerBack3HooksBracket > 0 && topInsideDrawersTop < 30f)
            {
                DrawFrontBack3HooksBracket(drawer);
            }
            if (LockerSide3HooksBracket > 0)
            {
                DrawFrontSide3HooksBracket(drawer);
            }
            if (UniSupportBarStraightBack > 0)
            {
                if(LockerBack3HooksBracket < 0 || !LockableBox)
                {
                    if (topInsideDrawersTop < 30f)
                    {
                        DrawFrontBackUniSupportBarStraight(drawer);
                    }                    
                }                

            }
            if (UniSupportBarInclinedBack > 0)
            {
                if (UniSupportBarStraightBack < 1 && topInsideDrawersTop < 30f)
                {
                    DrawFrontBackUniSupportBarInclined(drawer);
                }                
            }
            if (UniSupportBarStraightSide > 0 && topInsideDrawersTop < 30f)
            {
                DrawFrontSideUniSupportBarStraight(drawer);
            }
            if (UniSupportBarInclinedSide > 0 && topInsideDrawersTop < 30f)
            {
                DrawFrontSideUniSupportBarInclined(drawer);
            }
            if (USBPowerOutlet)
            {
                DrawFrontUSBPowerCutout(drawer);
            }

            //Locker
            drawer.DrawRectangle(0, 0, Width, BaseHeight);
            drawer.DrawRectangle(0, BaseHeight, Width, LockerHeight);
            double innerL = Depth / Math.Sin(MathHelper.DegreesToRadians(90 - SlopedTop));
            float differenceD = SlopedTop == 0 ? BaseHeight : (float)Math.Sqrt(Math.Pow(innerL, 2) - Math.Pow(Depth, 2));
            // The cap band is BaseHeight, then the sloped part above it is differenceD -
            // BaseHeight. A flat top gives a zero-height band, and 45° with Depth 18 gives 16.
            drawer.DrawRectangle(0, BaseHeight + LockerHeight, Width, BaseHeight);
            drawer.DrawRectangle(0, BaseHeight + LockerHeight + BaseHeight, Width, differenceD - BaseHeight);

            
            if(VentilatedLiningSloped)
            {
                // The lining label is circled just above the body top, at mid-width.
                float oy = BaseHeight + LockerHeight + 1f;
                float ox = Width / 2;
                Comment2D comment = new Comment2D();
                string description = $"ASSY. VENTILATED LINING FOR SLOPED TOP {Width} X {Depth}";
                string partNumber = $"LK.250.152.{Width}0.{Depth}0";
                comment.Arrow.IsVisible = false;
                comment.IsCircled = true;
                comment.PtA.Create(ox, oy);
                comment.PtB.Create(ox, oy);
                comment.PtText.Create(ox, oy);
                comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
                comment.Draw(drawer);
            }

            // Labels the top at mid-width, BaseHeight below its highest point. A positive angle
            // other than 20, 30 or 45 keeps the initial description and an empty part number.
            if (SlopedTop > 0)
            {
                float oy = BaseHeight + LockerHeight + differenceD - BaseHeight;
                float ox = Width / 2;
                Comment2D comment = new Comment2D();
                string description = "TRIPLE COAT HOOK \"SMART SHELF\"";
                string partNumber = "";
                comment.Arrow.IsVisible = false;
                comment.IsCircled = true;
                comment.PtA.Create(ox, oy);
                comment.PtB.Create(ox, oy);
                comment.PtText.Create(ox, oy);
                switch (SlopedTop)
                {
                    case 20:
                        partNumber = $"LK.250.120.{Width}0.{Depth}0";
                        description = $"SLOPED TOP ASSY 20 DEG. {Width} X {Depth}";
                        break;
                    case 30:                                
                        partNumber = $"LK.250.130.{Width}0.{Depth}0";                        
                        description = $"SLOPED TOP ASSY 30 DEG. {Width} X {Depth}";
                        break;
                    case 45:                                
                        partNumber = $"LK.250.140.{Width}0.{Depth}0";
                        description = $"SLOPED TOP ASSY 40 DEG. {Width} X {Depth}";
                        break;
                }
                comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
                comment.Draw(drawer);
            }

            if(PerforatedTrayBottomDrawer)
            {
                // The tray label sits halfway up the bench height above the plinth.
                float oy = BaseHeight + (BenchHeight / 2);
                float ox = Width / 2;
                Comment2D comment = new Comment2D();
                string description = $"RIVETED MESH TRAY {Width} X {Depth} X 3.000\"";
                string partNumber = $"LK.270.451.030.{Width}0.{Depth}0";
                comment.Arrow.IsVisible = false;
                comment.IsCircled = true;
                comment.PtA.Create(ox, oy);
                comment.PtB.Create(ox, oy);
                comment.PtText.Create(ox, oy);
                comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
                comment.Draw(drawer);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Label, a rail from 1.9 to Width - 1.9, and three 1-inch hooks at 0, 4 and 8 across the
        /// centred 9-inch span. The rail height follows the 3D rail, dropping 12 more with a
        /// lockable box.
        /// </summary>
        private void DrawFrontBack3HooksBracket(IGraphics2D drawer)
        {
            drawer.Save();
            Comment2D comment = new Comment2D();
            string description = $"BACK HOOK BRACKET (ADJUSTABLE)";
            string partNumber = $"LK.270.454.{Width}0";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(Width / 2, 0.875f);
            comment.PtB.Create(Width / 2, 0.875f);
            comment.PtText.Create(Width / 2, 0.875f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            drawer.Translate(0, BaseHeight + LockerHeight - LockableBoxTopOffset - (LockableBox ? 12f : 0) - 5f);
            comment.Draw(drawer);
            drawer.DrawRectangle(1.9f, 0, Width - 3.8f, 1.75f);
            drawer.Translate(Width / 2 - 4.5f, 0);
            drawer.DrawRectangle(0, 1.75f, 1f, 1f);
            drawer.DrawRectangle(4f, 1.75f, 1f, 1f);
            drawer.DrawRectangle(8f, 1.75f, 1f, 1f);
            drawer.Restore();
        }

        /// <summary>
        /// The bracket is drawn on the right wall when the box is on the left, and on the left wall
        /// otherwise, matching the 3D rail. The two diagonal lines are hook tips, 2.3 apart,
        /// pointing into the locker. On the left wall the label moves 4 left, from 2 to -2.
        /// </summary>
        private void DrawFrontSide3HooksBracket(IGraphics2D drawer)
        {
            drawer.Save();
            Comment2D comment = new Comment2D();
            string description = $"SIDE HOOK BRACKET (ADJUSTABLE)";
            string partNumber = $"LK.270.454.{Depth}0";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(2f, 0.875f);
            comment.PtB.Create(2f, 0.875f);
            comment.PtText.Create(2f, 0.875f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            drawer.Translate(LockableBoxPosition == LockableBoxPositionEnum.Left ? Width : 0, BaseHeight + LockerHeight - LockableBoxTopOffset - 9f);
            drawer.Translate(0, -2.3f);
            drawer.DrawLine(0, 0, (LockableBoxPosition == LockableBoxPositionEnum.Left) ? -0.485f : 0.485f, 0.485f);
            drawer.Translate(0, 2.3f);
            drawer.DrawLine(0, 0, (LockableBoxPosition == LockableBoxPositionEnum.Left) ? -1.441f : 1.441f, 1.441f);
            drawer.Translate((LockableBoxPosition == LockableBoxPositionEnum.Left) ? 0 : -4f, 0);
            comment.Draw(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Front of the straight back bar: bands of 2, 1.99 and 0.435, the last at 3.93, at the 3D
        /// bar height, full width.
        /// </summary>
        private void DrawFrontBackUniSupportBarStraight(IGraphics2D drawer)
        {
            drawer.Save();
            Comment2D comment = new Comment2D();
            string description = $"RIVETED “SMARTSHELF” PEGBOARD SUPPORT";
            string partNumber = $"LK.270.452.{Width}0";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(Width / 2, 0.875f);
            comment.PtB.Create(Width / 2, 0.875f);
            comment.PtText.Create(Width / 2, 0.875f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            drawer.Translate(0, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f - 5f);
            comment.Draw(drawer);
            drawer.DrawRectangle(0, 0, Width, 2f);
            drawer.DrawRectangle(0, 2f, Width, 1.99f);
            drawer.DrawRectangle(0, 3.93f, Width, 0.435f);
            drawer.Restore();
        }

        /// <summary>
        /// Same bands as the straight bar, inset 3.5 from each side, so Width 24 gives a 17-wide
        /// bar.
        /// </summary>
        private void DrawFrontBackUniSupportBarInclined(IGraphics2D drawer)
        {
            drawer.Save();
            Comment2D comment = new Comment2D();
            string description = $"RIVETED INCLINED “SMARTSHELF” PEGBOARD SUPPORT";
            string partNumber = $"LK.270.453.{Width}0";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(Width / 2, 0.875f);
            comment.PtB.Create(Width / 2, 0.875f);
            comment.PtText.Create(Width / 2, 0.875f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            drawer.Translate(0, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f - 5f);
            comment.Draw(drawer);
            drawer.DrawRectangle(3.5f, 0, Width - 7f, 2f);
            drawer.DrawRectangle(3.5f, 2f, Width - 7f, 1.99f);
            drawer.DrawRectangle(3.5f, 3.93f, Width - 7f, 0.435f);
            drawer.Restore();
        }

        /// <summary>
        /// Drawn as a profile line on the left wall, 2 higher than the back bars and 12 lower when
        /// a lockable box is present. The points trace the stepped 4.365-tall profile.
        /// </summary>
        private void DrawFrontSideUniSupportBarStraight(IGraphics2D drawer)
        {
            drawer.Save();
            Comment2D comment = new Comment2D();
            string description = $"SIDE RIVETED “SMARTSHELF” PEGBOARD SUPPORT";
            string partNumber = $"LK.270.452.{Depth}0";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(-2f, 0.875f);
            comment.PtB.Create(-2f, 0.875f);
            comment.PtText.Create(-2f, 0.875f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            drawer.Translate(0, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f + 2f - (LockableBox ? 12f : 0f));
            comment.Draw(drawer);
            GenericCollection<PointF> points = new GenericCollection<PointF> {
                new PointF(0, 0),
                new PointF(0, 2f),
                new PointF(-0.435f, 2f),
                new PointF(-0.435f, 3.99f),
                new PointF(0, 3.99f),
                new PointF(0, 4.365f)
            };
            drawer.Translate(0.435f, -1f);
            drawer.DrawLines(points);
            drawer.Restore();
        }

        /// <summary>
        /// Same side profile, placed 1 higher than the back bars, with no lockable-box adjustment.
        /// </summary>
        private void DrawFrontSideUniSupportBarInclined(IGraphics2D drawer)
        {
            drawer.Save();
            Comment2D comment = new Comment2D();
            string description = $"SIDE RIVETED INCLINED “SMARTSHELF” PEGBOARD SUPPORT";
            string partNumber = $"LK.270.453.{Depth}0";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(-2f, 0.875f);
            comment.PtB.Create(-2f, 0.875f);
            comment.PtText.Create(-2f, 0.875f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            drawer.Translate(0, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f - 4f);
            comment.Draw(drawer);
            GenericCollection<PointF> points = new GenericCollection<PointF> {
                new PointF(0, 0),
                new PointF(0, 2f),
                new PointF(-0.435f, 2f),
                new PointF(-0.435f, 3.99f),
                new PointF(0, 3.99f),
                new PointF(0, 4.365f)
            };
            drawer.Translate(0.435f, -1f);
            drawer.DrawLines(points);
            drawer.Restore();
        }

        /// <summary>
        /// Housing band 6 tall below the body top and the receptacle face centred as in 3D, with
        /// the label 4 left of mid-width.
        /// </summary>
        private void DrawFrontUSBPowerCutout(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(WallThickerSide, BaseHeight + LockerHeight - 6f);
            Comment2D comment = new Comment2D();
            string description = $"USB POWER OUTLET RECEPTACLE {Width}";
            string partNumber = $"LK.270.121.{Width}0";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create((Width / 2) - 4f, 3f);
            comment.PtB.Create((Width / 2) - 4f, 3f);
            comment.PtText.Create((Width / 2) - 4f, 3f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            comment.Draw(drawer);
            drawer.DrawRectangle(0, 0, Width - 1.25f, 6f);
            drawer.DrawRectangle(((Width - 1.25f) / 2) - 1.25f, 2.375f, 2.5f, 1.25f);
            drawer.Restore();
        }

        /// <summary>
        /// Draws the open door beside the body at -Width for a left hinge and +Width otherwise,
        /// with its bracket and holder. The door's base is 20.5 with a bottom drawer and BaseHeight
        /// without.
        /// </summary>
        private void DrawFrontDoor(IGraphics2D drawer)
        {
            drawer.Save();
            float oX = DoorSide == DoorSideEnum.Left ? -Width : Width;
            drawer.Translate(oX, (BottomDrawer ? 20.5f : BaseHeight));
            drawer.DrawRectangle(0, 0, Width, DoorHeight);
            if (Door3HooksBracket > 0)
            {
                DrawFrontDoor3HooksBracket(drawer);
            }
            if (DocumentHolder > 0)
            {
                DrawFrontDoorDocumentHolder(drawer);
            }
            drawer.Restore();
        }

        /// <summary>
        /// A 9 by 1.75 bracket with three 1-inch hooks, 6 below the door top and centred.
        /// </summary>
        private void DrawFrontDoor3HooksBracket(IGraphics2D drawer)
        {
            drawer.Save();
            Comment2D comment = new Comment2D();
            string description = $"HOOK BRACKET (RIVETED) 9.000\"";
            string partNumber = $"LK.270.455.090";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(4.5f, 0.875f);
            comment.PtB.Create(4.5f, 0.875f);
            comment.PtText.Create(4.5f, 0.875f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            drawer.Translate(Width / 2 - 4.5f, DoorHeight - 6f);
            comment.Draw(drawer);
            drawer.DrawRectangle(0, 0, 9, 1.75f);
            drawer.DrawRectangle(0, 1.75f, 1f, 1f);
            drawer.DrawRectangle(4f, 1.75f, 1f, 1f);
            drawer.DrawRectangle(8f, 1.75f, 1f, 1f);
            drawer.Restore();
        }

        /// <summary>
        /// A 10.63 by 5 holder with a centred 6 by 2.5 pocket, starting at half the door height.
        /// </summary>
        private void DrawFrontDoorDocumentHolder(IGraphics2D drawer)
        {
            drawer.Save();
            float w = 10.63f;
            float h = 5f;
            Comment2D comment = new Comment2D();
            string description = $"DOCUMENTS HOLDER";
            string partNumber = $"LK.270.456.001";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(w / 2, h / 2);
            comment.PtB.Create(w / 2, h / 2);
            comment.PtText.Create(w / 2, h / 2);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            drawer.Translate(Width / 2 - w / 2, DoorHeight / 2);
            comment.Draw(drawer);
            drawer.DrawRectangle(0, 0, w, h);
            drawer.DrawRectangle((w - 6f)/2, (h - 2.5f)/2, 6f, 2.5f);
            drawer.Restore();
        }
        
        /// <summary>
        /// Same bands as DrawSideBench, seen from the front across the full Width.
        /// </summary>
        private void DrawFrontBench(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.DrawRectangle(0, 0, Width, BaseHeight);
            drawer.DrawRectangle(0, BaseHeight, Width, BenchHeight);
            drawer.DrawRectangle(0, BaseHeight + BenchHeight, Width, BaseHeight);
            drawer.DrawRectangle(0, BaseHeight + BenchHeight + BaseHeight, Width, 1f);
            drawer.Restore();
        }

        /// <summary>
        /// Draws no transform, so no Save/Restore is needed: a 16-tall front on the plinth and the
        /// 2.125 rail at 18.
        /// </summary>
        private void DrawFrontBottomDrawer(IGraphics2D drawer)
        {
            drawer.DrawRectangle(0, BaseHeight, Width, 16f);
            drawer.DrawRectangle(0, 18f, Width, 2.125f);
        }

        /// <summary>
        /// The label is written once, then the holder and box are drawn. The right case starts at
        /// the holder plate against the right wall and moves left by the box width before drawing
        /// the box. The label is centred on the box, 6 up, in whichever frame the switch left.
        /// </summary>
        private void DrawFrontLockableBox(IGraphics2D drawer)
        {
            drawer.Save();

            Comment2D comment = new Comment2D();
            string description = "";
            string partNumber = "";
            switch (LockableBoxPosition)
            {
                case LockableBoxPositionEnum.Left:
                    partNumber = $"LK.270.111.090.{Depth}0.120";
                    description = $"LEFT SAFE DEPOSIT BOX ASSY. 8.750\" X {Depth}+-7 X 10.750\"";
                    break;
                case LockableBoxPositionEnum.Right:
                    partNumber = $"LK.270.112.090.{Depth}0.120";
                    description = $"RIGHT SAFE DEPOSIT BOX ASSY. 8.750\" X {Depth}+-7 X 10.750\"";
                    break;
            }
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            switch (LockableBoxPosition)
            {
                case LockableBoxPositionEnum.Left:
                    drawer.Translate(0, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f);
                    drawer.DrawRectangle(0, LockableBoxHolderOffset, LockableBoxSideOffset, LockableBoxHolderHeight);
                    drawer.Translate(LockableBoxSideOffset, 0);
                    drawer.DrawRectangle(0, 0, LockableBoxWidth, LockableBoxHeight);
                    break;
                case LockableBoxPositionEnum.Right:
                    drawer.Translate(Width - LockableBoxSideOffset, BaseHeight + LockerHeight - LockableBoxTopOffset - 12f);
                    drawer.DrawRectangle(0, LockableBoxHolderOffset, LockableBoxSideOffset, LockableBoxHolderHeight);
                    // Moves from the holder plate to the left edge of the box.
                    drawer.Translate(-LockableBoxWidth, 0);
                    drawer.DrawRectangle(0, 0, LockableBoxWidth, LockableBoxHeight);
                    break;
            }
            comment.PtA.Create(LockableBoxWidth / 2, 6f);
            comment.PtB.Create(LockableBoxWidth / 2, 6f);
            comment.PtText.Create(LockableBoxWidth / 2, 6f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            comment.Draw(drawer);

            drawer.Restore();
        }

        /// <summary>
        /// Starts at 20.5 or BaseHeight. Each loop pass first moves up one drawer height and then
        /// outlines a drawer. After the loop, a band with the starting top height (2 for several
        /// drawers, 1.5 for one) is drawn one drawer height above the current position.
        /// </summary>
        private void DrawFrontInsideDrawer(IGraphics2D drawer)
        {
            float topInsideDrawersTop = InsideDrawers > 1 ? BaseHeight : BenchTopHeight;
            int count = 1;
            drawer.Save();
            drawer.Translate(0, BottomDrawer ? 20.5f : BaseHeight);
            float accumulator = topInsideDrawersTop + InsideDrawersHeight + (BottomDrawer ? 16f : 0f);
            while (accumulator < 36f)
            {
                if (count == InsideDrawers)
                {
                    break;
                }
                else
                {
                    drawer.Translate(0, InsideDrawersHeight);
                    drawer.DrawRectangle(0, 0, Width, InsideDrawersHeight);
                    count++;
                    accumulator = accumulator += InsideDrawersHeight;
                }
            }
            drawer.DrawRectangle(0, InsideDrawersHeight, Width, topInsideDrawersTop);
            drawer.Restore();
        }

        /// <summary>
        /// Beside a lockable box the pole is Width - 8.68 - 1.295 long (14.025 for Width 24) and
        /// sits on the side away from the box. Otherwise it spans the full width at the same
        /// heights as the 3D pole: 17.45 below the body top with a shelf, or 63 without.
        /// </summary>
        private void DrawFrontHangingBar(IGraphics2D drawer)
        {
            drawer.Save();
            Comment2D comment = new Comment2D();
            string partNumber = "";
            string description = "";
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            if (LockableBox)
            {
                var width = Width - LockableBoxWidth - LockableBoxSideOffset;
                drawer.Translate(LockableBoxPosition == LockableBoxPositionEnum.Right ? 0 : Width - width, BaseHeight + LockerHeight - 17.45f);
                drawer.DrawRectangle(0, 0, width, 0.6575f);
                partNumber = $"LK.270.132.{Width}0.{Depth}0";
                description = $"ASSY. HALF-WIDTH POLE AND SUPPORT NEXT TO LOCKABLE BOX {Depth}";
                comment.PtA.Create(width / 2, 0.32875f);
                comment.PtB.Create(width / 2, 0.32875f);
                comment.PtText.Create(width / 2, 0.32875f);
            }
            else
            {
                drawer.Translate(0, PlainShelf > 0 || PerforatedShelf > 0 ? BaseHeight + LockerHeight - 17.45f : 63);
                drawer.DrawRectangle(0, 0, Width, 0.6575f);
                partNumber = $"LK.270.131.{Width}0.{Depth}0";
                description = $"ASSY. FULL-WIDTH POLE AND SUPPORT {Depth}";
                comment.PtA.Create(Width / 2, 0.32875f);
                comment.PtB.Create(Width / 2, 0.32875f);
                comment.PtText.Create(Width / 2, 0.32875f);
            }
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            comment.Draw(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// A 1.5 band at the shelf line. When both shelf kinds are chosen, only the plain shelf is
        /// labelled.
        /// </summary>
        private void DrawFrontShelf(IGraphics2D drawer)
        {
            drawer.Save();
            drawer.Translate(0, BaseHeight + LockerHeight - LockableBoxTopOffset);
            drawer.DrawRectangle(0, 0, Width, BenchTopHeight);
            Comment2D comment = new Comment2D();
            string description = "";
            string partNumber = "";
            if (PlainShelf > 0)
            {
                partNumber = $"LK.260.121.014.{Width}0.{Depth}0";
                description = $"SHELF ASSY 1.500'' X {Width}+-0.375 X {Depth}+-3.5";
            }
            else
            {
                partNumber = $"LK.260.431.030.{Width}0.{Depth}0";
                description = $"MESH SHELF ASSY 1.500'' X {Width}+-0.375 X {Depth}+-3.5";
            }
            comment.Arrow.IsVisible = false;
            comment.IsCircled = true;
            comment.PtA.Create(-2f, 0.75f);
            comment.PtB.Create(-2f, 0.75f);
            comment.PtText.Create(-2f, 0.75f);
            comment.Text = Legend.Instance.AddItem(partNumber + "\r\n" + description, true);
            comment.Draw(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Fields change only when the window returns true and the view model saves. The zone is
        /// then rebuilt, which can also re-snap linked lockers. Cancelling leaves the fields as
        /// they were.
        /// </summary>
        public override DialogResult ShowProperties()
        {
            PersonalLockerViewModel viewModel = new PersonalLockerViewModel(this);
            viewModel.Load();

            if (UIService.OpenWindow(viewModel))
            {
                viewModel.Save();
                InitializeZone();
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }
        /// <summary>
        /// Removes the row, carriage and section features, so those tools are not offered for this
        /// system.
        /// </summary>
        public override void InitializeFeatures()
        {
            RemoveFeature("SHOW_ROW");
            RemoveFeature("SHOW_ROW_ADDNEW");
            RemoveFeature("SHOW_CARRIAGE");
            RemoveFeature("SHOW_SECTION");
            RemoveFeature("SHOW_SECTION_PROPERTIES");
        }

        /// <summary>
        /// Prefixes the message with the system name so it can be traced to this locker in the
        /// shared list.
        /// </summary>
        protected void AddError(string error)
        {
            string str = "[System " + this.GetName() + "] " + error;
            MessageManager.Instance.AddError(str);
        }

        protected void AddWarning(string warning)
        {
            string str = "[System " + this.GetName() + "] " + warning;
            MessageManager.Instance.AddWarning(str);
        }

        /// <summary>
        /// The only check is that a position is chosen; None would also leave the position letter
        /// out of the product code.
        /// </summary>
        public override void Validate()
        {
            if (LockerPosition == LockerPositionEnum.None)
            {
                AddError("Please select a Position in the Locker Properties. Choose between Left, Center, Right or Isolated.");
            }
        }
    }
}
