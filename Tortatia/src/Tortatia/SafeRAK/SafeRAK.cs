/*
 * Models a mobile racking system as an ordered list of rows (mobile carriages and aisles) laid
 * side by side, plus a list of bay sections that sets the carriage length and where the rails go.
 * Configure rebuilds all derived state from the user-set properties. It pushes racking height and
 * levels into each row, sums row widths into the overall rectangle, places a rail at each section
 * boundary, marks the master carriage and recreates the grout, track, end stop, power, emergency
 * stop and security sub-products. Calculate, Draw, DrawFront, Render and Validate each call
 * Configure before reading that state. Calculate then walks the quote category by category. The
 * Wizard and Edit forms write into WizardInfo or this object. Select, MoveLeft, MoveRight and
 * RemoveRows act on the rows flagged as selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.LoadComputation;
using Tortatia.MoClient;
using Tortatia.MoDesigner;
using Tortatia.Products.SafeRAK;
using Utils.Core;
using MoDraw;
using Carriage = Tortatia.SafeRAK.Carriage;
using Rectangle = MoDraw.Rectangle;
using Color = MoDraw.Color;
using FestoonSaddleFixe = Tortatia.Products.SafeRAK2.FestoonSaddleFixe;
using FestoonSaddleMobile = Tortatia.Products.SafeRAK2.FestoonSaddleMobile;
using Floor = Tortatia.Products.SafeRAK2.Floor;
using PowerBox = Tortatia.Products.SafeRAK2.PowerBox;
namespace Tortatia.SafeRAK
{
    /// <summary>
    /// Rows run across the width of Rectangle in list order. Sections run along the carriage
    /// length, and Rails is rebuilt from them on every Configure.
    /// </summary>
    public class SafeRAK : Product, IMobile, ISystem
    {
        /// <summary>
        /// These sub-products are recreated by Configure and are null until it first runs, so
        /// Calculate and DrawFront depend on Configure having run first.
        /// </summary>
        protected Product EmergencyStopProduct;
        protected Product EndStopProduct;
        protected Product GroutProduct;
        protected Product PowerProduct;
        protected Product SecurityProduct;
        protected Track TrackProduct;
        public bool AlarmInterface { get; set; }
        public double CeilingGap { get; set; }
        public double CeilingHeight { get; set; }
        /// <summary>
        /// -1 means "Default": GetCurtainPostsCount then derives the count from DualAccess instead
        /// of using this value.
        /// </summary>
        public int CurtainPostsCount { get; set; }
        public bool DualAccess { get; set; }
        public bool EPulse { get; set; }
        public int EPulseLicenseCount { get; set; }
        public bool EPulseMobile { get; set; }
        public bool InAisleEStop { get; set; }
        public bool IndustrialPLC { get; set; }
        public bool IndustrialRuggedRemoteControl { get; set; }
        public bool LadderSecurityKeyswitch { get; set; }
        public bool LaserAlignment { get; set; }
        public bool LEDGuard { get; set; }
        public bool NoGrout { get; set; }
        public int PalletsPerBay { get; set; }
        public double RackingHeight { get; set; }
        /// <summary>
        /// Derived list, cleared and refilled by ConfigureRails, so edits made to it directly are
        /// lost on the next Configure.
        /// </summary>
        public List<Rail> Rails { get; set; }
        public Rail.RailTypeEnum RailType { get; set; }
        public int RemoteControl { get; set; }
        /// <summary>
        /// Order matters: drawing, rendering, selection hit-testing and dimensions all place row N
        /// right after the widths of rows 0..N-1.
        /// </summary>
        public List<Tortatia.SafeRAK.Row> Rows { get; set; }
        public List<Section> Sections { get; set; }
        public bool SecurityPerimeter { get; set; }
        public bool ShowRackingNotIncluded { get; set; }
        /// <summary>
        /// Holds the values edited in the Wizard form and a few carriage settings edited in the
        /// Properties form. BuildWizard copies most of them onto this object, and AddAisle reads
        /// AisleWidth from it.
        /// </summary>
        public WizardInfo WizardInfo { get; set; }
        /// <summary>
        /// Selection and drawing zone: the system rectangle grown by 30 above and 30 below. For
        /// example, Y=100 and Height=200 give a zone from Y=70 with height 260.
        /// </summary>
        public override Rectangle Zone { get { return new Rectangle(Rectangle.X, Rectangle.Y - 30, Rectangle.Width, Rectangle.Height + 60); } }
        /// <summary>
        /// Sets a starting configuration with no rows or sections; CreateDefault or BuildWizard
        /// fills those in.
        /// </summary>
        public SafeRAK()
        {
            WizardInfo = new WizardInfo();

            Rows = new List<Tortatia.SafeRAK.Row>();
            Rails = new List<Rail>();
            Sections = new List<Section>();

            CeilingHeight = 120;
            CeilingGap = 12;
            RackingHeight = 108;
            PalletsPerBay = 5;
            RemoteControl = 0;
            EPulse = false;
            EPulseMobile = false;
            DualAccess = false;
            NoGrout = false;
            RailType = Tortatia.SafeRAK.Rail.RailTypeEnum.Embedded;
            ShowRackingNotIncluded = true;

            IndustrialRuggedRemoteControl = true;
            WizardInfo.IndustrialRuggedRemoteControl = true;

            // -1 selects the default curtain post count: 2, or 4 with DualAccess.
            CurtainPostsCount = -1;
        }
        /// <summary>
        /// New aisles take their width from the wizard's AisleWidth, so later wizard changes don't
        /// resize aisles that already exist.
        /// </summary>
        public void AddAisle()
        {
            var a = new Tortatia.SafeRAK.Aisle();
            a.AisleWidth = WizardInfo.AisleWidth;
            Rows.Add(a);
        }
        /// <summary>
        /// The carriage is built without a SafeRAK reference; ConfigureRows attaches one through
        /// SetSafeRAK on the next Configure.
        /// </summary>
        public void AddCarriage()
        {
            var a = new MobileCarriage();
            Rows.Add(a);
        }
        /// <summary>
        /// Builds the quote in a fixed category order: Rail, Track, Carriage, Electrical, Other.
        /// The quote state is saved here and restored at the end, so the option family and
        /// categories set here don't leak to the caller.
        /// </summary>
        public override void Calculate(Quote quote)
        {
            // Rebuilds rails and sub-products so every Calculate call below sees the current
            // properties and non-null products.
            Configure();
            quote.UseOptionFamily("SafeRAKFamily");
            quote.Save();

            quote.SetCategory("Rail");
            CalculateRails(quote);
            GroutProduct.Calculate(quote);
            EndStopProduct.Calculate(quote);

            quote.SetCategory("Track");
            TrackProduct.Calculate(quote);

            quote.SetCategory("Carriage");
            // Each row adds its own lines. Aisles and carriages both run here under the Carriage
            // category.
            foreach (var a in Rows)
            {
                a.Calculate(quote);
            }
            // Carriage attachments must stay in the Carriage category, so this call comes before
            // the switch to Electrical.
            CalculateAttach(quote);

            quote.SetCategory("Electrical");
            PowerProduct.Calculate(quote);
            EmergencyStopProduct.Calculate(quote);
            SecurityProduct.Calculate(quote);

            // These option calculations also run under the Electrical category. CalculateCurtain
            // pushes its own sub-category and pops it again.
            CalculateSmartBox(quote);

            CalculateEPulse(quote);
            CalculateEPulseMobile(quote);
            CalculateSecurityPerimeter(quote);
            CalculateLEDGuard(quote);
            CalculateCurtain(quote);
            CalculateAlarm(quote);

            quote.SetCategory("Other");
            CalculateRatchet(quote);
            CalculateExtra(quote);
            CalculateLasertAlignment(quote);

            CalculateFees(quote);
            quote.Restore();
        }
        /// <summary>
        /// LEDGuard and the rugged remote control flag are forced here on every Configure, so any
        /// value set by the wizard or a form is replaced before quoting, drawing or validation.
        /// </summary>
        public override void Configure()
        {
            LEDGuard = false;
            IndustrialRuggedRemoteControl = true;
            WizardInfo.IndustrialRuggedRemoteControl = true;
            // The order matters. ConfigureRows sets Rectangle.Width, which ConfigureRails uses as
            // the rail length, and the sub-products are created last so they see the finished
            // rails and rows.
            ConfigureRows();
            ConfigureRails();
            ConfigureMaster();

            GroutProduct = Grout.Create(this);
            TrackProduct = Track.Create(this);
            EndStopProduct = EndStop.Create(this);
            PowerProduct = Power.Create(this);
            EmergencyStopProduct = global::Tortatia.SafeRAK.EmergencyStop.Create(this);
            SecurityProduct = global::Tortatia.SafeRAK.Security.Create(this);
        }
        /// <summary>
        /// Default layout: two carriages facing a single aisle.
        /// </summary>
        public override void CreateDefault()
        {
            AddCarriage();
            AddAisle();
            AddCarriage();
        }
        public double DimA()
        {
            return CeilingHeight;
        }
        public double DimB()
        {
            return RackingHeight;
        }
        /// <summary>
        /// Clear height above the loaded carriage, clamped to 0 when the racking plus carriage
        /// height exceeds the ceiling.
        /// </summary>
        public double DimC()
        {
            return Math.Max(0, CeilingHeight - RackingHeight - Carriage.CARRIAGE_HEIGHT);
        }
        /// <summary>
        /// Top of the loaded racking above the floor. Validate compares CeilingHeight against this
        /// to check room for the festoon.
        /// </summary>
        public double DimF()
        {
            return RackingHeight + Carriage.CARRIAGE_HEIGHT;
        }
        /// <summary>
        /// Plan view. The drawer is moved to the system origin and rotated, so every child draws in
        /// local coordinates that start at (0,0).
        /// </summary>
        public override void Draw(IDrawer drawer)
        {
            Configure();
            drawer.Save();
            drawer.Translate(Rectangle.X, Rectangle.Y);
            drawer.Rotate(Rotation);
            DrawRails(drawer);
            DrawRows(drawer);
            DrawDimensions(drawer);
            DrawWarning(drawer);
            DrawZone(drawer);
            drawer.Restore();
        }
        public void DrawElevation(IDrawer drawer)
        {
        }
        /// <summary>
        /// Front elevation: floor, ceiling, power box, entry posts, the track and each row left to
        /// right. A festoon cable is then drawn through fixed saddles, mobile saddles and carriage
        /// wire anchors.
        /// </summary>
        public override void DrawFront(IDrawer drawer)
        {
            Configure();
            var multipleDrawingPath = new MultipleDrawingPath();
            // The floor and ceiling span the row width plus 54 before and 18 after. For example, a
            // width of 300 gives 372.
            double length = GetWidth();
            double festoonLength = 54 + length + 18;
            drawer.Save();
            // Shifts the drawing 36 right and 48 down, so the front view sits clear of the page
            // edge.
            drawer.Translate(36, 0);
            drawer.Translate(0, 48);
            DrawFrontFloor(drawer, festoonLength);
            DrawFrontCeiling(drawer, festoonLength);
            drawer.Translate(18, 0);
            DrawFrontPowerBox(drawer);
            drawer.Translate(30, 0);
            DrawFrontCurtainPost(drawer, "ENTRY SENSOR\nRX - INSTALL ON POST");
            // Cable points are taken in absolute coordinates, so they stay valid after the
            // drawer.Restore below clears the translations. The first three points run from the
            // entry post up to racking height.
            multipleDrawingPath.Add(drawer.GetAbsolute(-2.0, 20.0));
            multipleDrawingPath.Add(drawer.GetAbsolute(-5.0, 20.0));
            multipleDrawingPath.Add(drawer.GetAbsolute(-5.0, RackingHeight));
            TrackProduct.DrawFront(drawer);
            drawer.Translate(6, 0);
            // Each row draws at the current origin, and the origin then moves right by that row's
            // width.
            foreach (var b in Rows)
            {
                b.DrawFront(drawer);
                drawer.Translate(b.Rectangle.Width, 0);
            }
            drawer.Translate(18, 0);
            DrawFrontCurtainPost(drawer, "ENTRY SENSOR\nTX - INSTALL ON POST");
            // The fixed saddles continue the first cable path after the post points.
            foreach (var current in TrackProduct.Products.OfType<FestoonSaddleFixe>().Select(x => x.Vector))
            {
                multipleDrawingPath.Add(current);
            }
            // For each mobile carriage, the cable runs through that carriage's saddles. It ends at
            // the carriage's left wire anchor, and a new path starts at its right anchor for the
            // next carriage.
            foreach (var mobileCarriage in GetCarriages().OfType<MobileCarriage>())
            {
                foreach (var vector in TrackProduct.Products.OfType<FestoonSaddleMobile>().Where(x => x.Carriage == mobileCarriage).Select(x => x.Vector))
                {
                    PointF point = multipleDrawingPath.Last;
                    var pointF = new PointF((float)vector.X, (float)vector.Y);
                    // Adds an intermediate point halfway along X between the last point and the
                    // saddle, offset 24 in Y. For example, last (100,50) and saddle (160,50) give
                    // (130,26).
                    var p = new PointF(point.X + (pointF.X - point.X) / 2f, point.Y - 24f);
                    // The midpoint is added only once the current path has at least two points, so
                    // a freshly started path goes straight to its first saddle.
                    if (multipleDrawingPath.CurrentPath.Points.Count > 1)
                    {
                        multipleDrawingPath.Add(p);
                    }
                    multipleDrawingPath.Add(pointF);
                }
                multipleDrawingPath.Add(mobileCarriage.WireAnchorLeft);
                multipleDrawingPath.NewPath();
                multipleDrawingPath.Add(mobileCarriage.WireAnchorRight);
            }
            drawer.Restore();
            // Each collected path is drawn as its own solid black 3-pixel polyline.
            foreach (var path in multipleDrawingPath.Paths)
            {
                PointF[] points = path.Points.ToArray();
                drawer.Save();
                drawer.SetColor(Color.Black);
                drawer.SetPenSize(3);
                drawer.SetPenStyle(PenStyle.Solid);
                drawer.DrawPath(points.Select(v => new Vector2(v.X, v.Y)).ToArray());
                drawer.Restore();
            }
        }
        public void DrawIsometric(IDrawer drawer)
        {
        }
        /// <summary>
        /// Properties form for an existing system. Each property is passed by name as a string.
        /// Flue spacer, back-to-back and racking depth are bound to WizardInfo instead of this
        /// object.
        /// </summary>
        public override bool Edit()
        {
            var form = new UIForm();
            form.SetTitle("SAFERAK® Properties");
            form.AddComboBox(this, "RailType", "Rails", "Rail Type",
                Choice.CreateChoices(
                new Choice(Tortatia.SafeRAK.Rail.RailTypeEnum.Embedded, "Embedded"),
                new Choice(Tortatia.SafeRAK.Rail.RailTypeEnum.Seismic, "Seismic")));
            form.AddCheckBox(this, "NoGrout", "Rails", "No Grout");
            form.AddComboBox(WizardInfo, "FlueSpacer", "Carriage", "Flue Spacer", GetChoicesFlueSpacer());
            form.AddCheckBox(WizardInfo, "Tandem", "Carriage", "Back-to-Back");
            form.AddCheckBox(this, "DualAccess", "Carriage", "Dual Access");
            form.AddComboBox(WizardInfo, "RackingDepth", "Racking", "Racking Depth", GetChoicesRackingDepth());
            form.AddComboBox(this, "RackingHeight", "Racking", "Racking Height", GetChoicesRackingHeight());
            form.AddComboBox(this, "PalletsPerBay", "Racking", "Levels per Bay", Choice.CreateIntegers(0, 10));
            // The grid edits the Rows list through the BindingList, and its two choices are the
            // row templates that can be added.
            form.AddGridView(new BindingList<Tortatia.SafeRAK.Row>(Rows), "", "Rows", "Rows", new[]
            {
                new FieldUIItem("Description", "", "Description"),
            }, new[]
            {
                new Choice(new MobileCarriage(this), "Carriage"),
                new Choice(new Tortatia.SafeRAK.Aisle(), "Aisle"),
            });
            // Bay lengths are edited in place. New bays start at 72.
            form.AddGridView(new BindingList<Section>(Sections), "", "Bays", "Bays", new[]
            {
                new FieldUIItem("Length", "", "Racking Width")
            }, new[]
            {
                new Choice(Section.Create(72), "72\"")
            });
            form.AddCheckBox(this, "LaserAlignment", "Electrical", "SICK Laser Alignment Kit");
            // The last argument is tied to the Tortatia client check, so this box is treated
            // differently for that client.
            form.AddCheckBox(this, "IndustrialPLC", "Electrical", "Industrial PLC on every mobile", MoClientAccess.IsTortatia());
            form.AddCheckBox(this, "InAisleEStop", "Electrical", "In-Aisle E-Stop Kit");
            form.AddCheckBox(this, "SecurityPerimeter", "Electrical", "Security Perimeter");
            form.AddCheckBox(this, "AlarmInterface", "Electrical", "Alarm Interface");
            form.AddComboBox(this, "CurtainPostsCount", "Electrical", "Curtain Posts", GetCurtainPostsChoices());
            form.AddComboBox(this, "CeilingHeight", "Options", "Ceiling Height", Choice.CreateDimensions(72, 540, 1));
            form.AddCheckBox(this, "ShowRackingNotIncluded", "Options", "Show Racking not Included");
            form.AddCheckBox(this, "EPulseMobile", "ePulse™", "ePulse™ Mobile App (Android / Apple)");
            form.AddComboBox(this, "EPulseLicenseCount", "ePulse™", "ePulse™ PC software - Windows 7 and higher", Choice.CreateIntegers(0, 10));
            form.AddNote("ePulse™", "Refer to TDS M01.158.125 for more details");
            return form.Open();
        }
        /// <summary>
        /// Every Aisle in Rows, in row order.
        /// </summary>
        public List<Tortatia.SafeRAK.Aisle> GetAisles()
        {
            return Rows.OfType<Tortatia.SafeRAK.Aisle>().Select(delegate (Tortatia.SafeRAK.Aisle row)
            {
                return row;
            }).ToList<Tortatia.SafeRAK.Aisle>();
        }
        /// <summary>
        /// Total carriage length, the sum of all section lengths. For example, three bays of 72
        /// give 216.
        /// </summary>
        public double GetCarriageLength()
        {
            return Sections.Sum((Section section) => section.Length);
        }
        /// <summary>
        /// Every Carriage in Rows, in row order. This includes MobileCarriage rows, since
        /// GetCarriages().OfType&lt;MobileCarriage&gt;() is used elsewhere.
        /// </summary>
        public List<Carriage> GetCarriages()
        {
            return Rows.OfType<Carriage>().Select(delegate (Carriage row)
            {
                return row;
            }).ToList<Carriage>();
        }
        public static List<Choice> GetChoicesAisleWidth()
        {
            // Choices run from 60 to 504 in steps of 6. For the Tortatia client, 122 is added off
            // that grid and the list is re-sorted so it appears in order.
            List<Choice> list = Choice.CreateDimensions(60.0, 504.0, 6.0);
            if (!MoClientAccess.IsTortatia()) return list;
            list.Add(Choice.CreateDimension(122.0));
            list = (from x in list
                    orderby x.Value
                    select x).ToList<Choice>();
            return list;
        }
        /// <summary>
        /// Carriage widths from 30 to 60, or up to 220 when the client is ISC, in steps of 1.
        /// </summary>
        public static List<Choice> GetChoicesCarriageWidth()
        {
            int start = 30;
            int end = MoDrawClient.Instance.IsISC ? 220 : 60;
            return Choice.CreateDimensions(start, end, 1);
        }
        /// <summary>
        /// Flue spacer choices start with 0 marked "Cantilever Only", then 6 to 12, or 6 to 18 for
        /// the Tortatia client.
        /// </summary>
        public static List<Choice> GetChoicesFlueSpacer()
        {
            var list = new List<Choice>
            {
                new Choice(0.0, Measure.FormatInches(0) + " (Cantilever Only)")
            };
            list.AddRange(MoClientAccess.IsTortatia()
                    ? Choice.CreateDimensions(6, 18, 1)
                    : Choice.CreateDimensions(6, 12, 1));
            return list;
        }
        /// <summary>
        /// The ISC client allows up to 20 bays, other clients up to 11.
        /// </summary>
        public static List<Choice> GetChoicesQuantityOfSections()
        {
            if (MoDrawClient.Instance.IsISC)
            {
                return Choice.CreateIntegers(1, 20);
            }
            return Choice.CreateIntegers(1, 11);
        }
        public static List<Choice> GetChoicesRackingDepth()
        {
            if (MoDrawClient.Instance.IsISC)
            {
                return Choice.CreateDimensions(30, 220, 1);
            }
            return Choice.CreateDimensions(36, 60, 1);
        }
        public static List<Choice> GetChoicesRackingHeight()
        {
            if (MoDrawClient.Instance.IsISC)
            {
                return Choice.CreateDimensions(76, 420, 1);
            }
            return Choice.CreateDimensions(76, 240, 1);
        }
        public static List<Choice> GetChoicesRackingWidth()
        {
            if (MoDrawClient.Instance.IsISC)
            {
                return Choice.CreateDimensions(36, 205, 1);
            }
            return Choice.CreateDimensions(36, 148, 1);
        }
        /// <summary>
        /// Context menu: aisle and carriage entries appear only while rows of that kind are
        /// selected, followed by a separator and the system Properties entry.
        /// </summary>
        public override List<Command> GetCommands()
        {
            var list = new List<Command>();
            if (GetSelectedAisles().Count > 0)
            {
                list.Add(new Command("Aisle Properties ...", new Command.ActionHandler(EditAisles)));
            }
            if (GetSelectedCarriages().Count > 0)
            {
                list.Add(new Command("Carriage Properties ...", new Command.ActionHandler(EditCarriages)));
            }
            // A "-" command with an empty handler is the separator.
            list.Add(new Command("-", delegate
            {
            }));
            list.Add(new Command("Properties ...", new Command.ActionHandler(EditSafeRAK)));
            return list;
        }
        public static List<Choice> GetCurtainPostsChoices()
        {
            return new List<Choice>
            {
                new Choice(-1, "Default"),
                new Choice(0, "0"),
                new Choice(1, "1"),
                new Choice(2, "2"),
                new Choice(3, "3"),
                new Choice(4, "4")
            };
        }
        /// <summary>
        /// Resolves the -1 default: 2 posts for single access, 4 for dual access. Any other stored
        /// value is returned as is.
        /// </summary>
        public int GetCurtainPostsCount()
        {
            if (CurtainPostsCount == -1)
            {
                if (!DualAccess)
                {
                    return 2;
                }
                return 4;
            }
            return CurtainPostsCount;
        }
        public List<MobileCarriage> GetMobileCarriages()
        {
            return Rows.OfType<MobileCarriage>().Select(delegate (MobileCarriage row)
            {
                return row;
            }).ToList<MobileCarriage>();
        }
        /// <summary>
        /// Sum of each carriage's own motor count.
        /// </summary>
        public int GetMotorCount()
        {
            return GetCarriages().Sum(carriage => carriage.GetMotorCount());
        }
        /// <summary>
        /// Each load position is the distance from the previous rail, not from the start. For
        /// example, rails at 0, 72 and 144 give 0, 72 and 72.
        /// </summary>
        public List<RailLoad> GetRailLoads()
        {
            List<RailLoad> list = new List<RailLoad>();
            float previousPosition = 0;
            foreach (Rail rail in this.Rails)
            {
                RailLoad railLoad = new RailLoad
                {
                    Position = GenericService.Fix((float)rail.GetPosition() - previousPosition)
                };
                list.Add(railLoad);
                previousPosition = (float)rail.GetPosition();
            }
            return list;
        }
        /// <summary>
        /// Shelving weight of the mobile carriages only: frames plus beams for each carriage.
        /// </summary>
        public double GetShelvingWeight()
        {
            double weight = 0;
            foreach (MobileCarriage mobileCarriage in GetMobileCarriages())
            {
                weight += GetFramesWeight(mobileCarriage);
                weight += GetBeamsWeight(mobileCarriage);
            }
            return weight;
        }
        /// <summary>
        /// Sums the aisles' rectangle widths, which ConfigureRows sets, so it reflects the last
        /// Configure.
        /// </summary>
        public double GetTotalAisleWidth()
        {
            return GetAisles().Sum(aisle => aisle.Rectangle.Width);
        }
        /// <summary>
        /// Counts bays across carriages. A back-to-back carriage (Tandem2) counts its sections
        /// twice; for example, 4 sections back-to-back count 8.
        /// </summary>
        public int GetTotalSections()
        {
            int result = 0;
            foreach (MobileCarriage mobileCarriage in GetCarriages())
            {
                result += mobileCarriage.Sections.Count;
                if (mobileCarriage.Tandem2.Value)
                {
                    result += mobileCarriage.Sections.Count;
                }
            }
            return result;
        }
        public double GetWidth()
        {
            return Rectangle.Width;
        }
        /// <summary>
        /// Each selected row moves one place left, handled in list order. A row already at index 0
        /// stays there because of the Math.Max clamp.
        /// </summary>
        public void MoveLeft()
        {
            foreach (Tortatia.SafeRAK.Row item in Rows.Where(row => row.Selected).ToList())
            {
                int index = Rows.IndexOf(item);
                Rows.Remove(item);
                Rows.Insert(Math.Max(0, index - 1), item);
            }
        }
        /// <summary>
        /// The selected rows are handled from right to left, so a moved row doesn't land on a
        /// selected row that hasn't moved yet.
        /// </summary>
        public void MoveRight()
        {
            foreach (Tortatia.SafeRAK.Row item in Rows.Where(row => row.Selected).Reverse().ToList())
            {
                int index = Rows.IndexOf(item);
                Rows.Remove(item);
                // After Remove the list is one shorter, so the Min clamp puts the last row back at
                // the end. For example, with 5 rows, index 4 goes back to index 4.
                Rows.Insert(Math.Min(Rows.Count, index + 1), item);
            }
        }
        /// <summary>
        /// A copy of the selection is taken first, so removing rows doesn't change the sequence
        /// being looped over.
        /// </summary>
        public void RemoveRows()
        {
            foreach (Tortatia.SafeRAK.Row item in Rows.Where((Tortatia.SafeRAK.Row row) => row.Selected).ToList<Tortatia.SafeRAK.Row>())
            {
                Rows.Remove(item);
            }
        }
        /// <summary>
        /// 3D view: rails first, then the rows side by side from the same origin.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            Configure();
            drawer.Save();
            RenderRails(drawer);
            RenderRows(drawer);
            drawer.Restore();
        }
        /// <summary>
        /// Hit-tests the rows as vertical strips across the system height, each as wide as its row.
        /// A row is selected when the point falls in its strip. Holding Ctrl keeps other rows'
        /// selections, and without Ctrl they are cleared.
        /// </summary>
        public override bool Select(double x, double y)
        {
            Rectangle rectangle = new Rectangle(Rectangle.X, Rectangle.Y, 0, Rectangle.Height);
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                rectangle.Width = row.Rectangle.Width;
                if (rectangle.Contains(x, y))
                {
                    row.Selected = true;
                }
                else if (Control.ModifierKeys != Keys.Control)
                {
                    row.Selected = false;
                }
                // Moves the strip right to start where the next row begins.
                rectangle.X += row.Rectangle.Width;
            }
            return base.Select(x, y);
        }
        /// <summary>
        /// Configure runs first so row widths and lengths are current. Each rule can add an error
        /// for every carriage that breaks it.
        /// </summary>
        public override void Validate(Validation validation)
        {
            Configure();
            validation.AddImportant("Message.Warning.HD32K.Hardware");
            validation.AddImportant("Message.Warning.HD32K.MoNetForm");
            if (LEDGuard)
            {
                validation.AddWarning("Any SAFERAK project with LED Guard shall be reviewed for feasibility by the engineering department before any disclosure of price to customers.");
            }
            foreach (Tortatia.SafeRAK.Carriage carriage in GetCarriages())
            {
                // Height-to-width ratio limit. For example, a racking height of 240 on a carriage
                // 50 wide gives 4.8, which is an error.
                if (RackingHeight / carriage.Rectangle.Width > 4)
                {
                    validation.AddError("SAFERAK: Racking too high compare to its width.\nMaximum ratio is 4x.");
                }
                foreach (Section section in carriage.Sections)
                {
                    if (section.HasMotor && section.Length < 72)
                    {
                        validation.AddError("SAFERAK: Sections with a motor cannot be less than 72\"");
                    }
                }
                // Lengths are in inches, so 1200 is the 100 foot limit in the message.
                if (carriage.GetLength() > 1200.0)
                {
                    validation.AddError("SAFERAK: Carriages cannot be longer than 100'");
                }
            }
            // At least 36 is needed between the ceiling and the top of the loaded racking. For
            // example, a ceiling of 120 with DimF 108 leaves 12, which is an error.
            if (CeilingHeight - DimF() < 36.0)
            {
                validation.AddError("SAFERAK: The ceiling may be too low to install the festoon assembly. Contact Tortatia engineering department for feasibility review.");
            }
        }
        /// <summary>
        /// All fields edit WizardInfo only. The system changes only when the user confirms, through
        /// BuildWizard.
        /// </summary>
        public override bool Wizard()
        {
            UIForm form = new UIForm();
            form.SetTitle("SAFERAK® Wizard");
            form.AddComboBox(WizardInfo, "RailType", "Rails", "Rail Type",
                Choice.CreateChoices(
                new Choice(Tortatia.SafeRAK.Rail.RailTypeEnum.Embedded, "Embedded"),
                new Choice(Tortatia.SafeRAK.Rail.RailTypeEnum.Seismic, "Seismic")));
            form.AddCheckBox(WizardInfo, "NoGrout", "Rails", "No Grout");
            form.AddComboBox(WizardInfo, "QuantityOfCarriages", "Carriage", "Quantity of Carriages", Choice.CreateIntegers(1, 50));
            form.AddComboBox(WizardInfo, "QuantityOfSections", "Carriage", "Quantity of Bays", GetChoicesQuantityOfSections());
            form.AddComboBox(WizardInfo, "FlueSpacer", "Carriage", "Flue Spacer", GetChoicesFlueSpacer());
            form.AddCheckBox(WizardInfo, "Tandem", "Carriage", "Back-to-Back");
            form.AddCheckBox(WizardInfo, "DualAccess", "Carriage", "Dual Access");
            form.AddComboBox(WizardInfo, "QuantityOfAisles", "Aisle", "Quantity of Aisles", Choice.CreateIntegers(1, 50));
            form.AddComboBox(WizardInfo, "AisleWidth", "Aisle", "Aisle Width", GetChoicesAisleWidth());
            form.AddComboBox(WizardInfo, "RackingDepth", "Racking", "Racking Depth", GetChoicesRackingDepth());
            form.AddComboBox(WizardInfo, "RackingWidth", "Racking", "Racking Width", GetChoicesRackingWidth());
            form.AddComboBox(WizardInfo, "RackingHeight", "Racking", "Racking Height", GetChoicesRackingHeight());
            form.AddComboBox(WizardInfo, "PalletsPerBay", "Racking", "Levels per Bay", Choice.CreateIntegers(0, 10));
            form.AddComboBox(WizardInfo, "CeilingHeight", "Options", "Ceiling Height", Choice.CreateDimensions(72, 540, 1));
            form.AddCheckBox(WizardInfo, "ShowRackingNotIncluded", "Options", "Show Racking not Included");
            form.AddCheckBox(WizardInfo, "LaserAlignment", "Options", "SICK Laser Alignment Kit");
            form.AddCheckBox(WizardInfo, "IndustrialPLC", "Options", "Industrial PLC on every mobile", MoClientAccess.IsTortatia());
            form.AddCheckBox(WizardInfo, "InAisleEStop", "Options", "In-Aisle E-Stop Kit");
            form.AddCheckBox(WizardInfo, "SecurityPerimeter", "Options", "Security Perimeter");
            form.AddCheckBox(WizardInfo, "AlarmInterface", "Options", "Alarm Interface");
            form.AddCheckBox(WizardInfo, "EPulseMobile", "ePulse™", "ePulse™ Mobile App (Android / Apple)");
            form.AddComboBox(WizardInfo, "EPulseLicenseCount", "ePulse™", "ePulse™ PC software - Windows 7 and higher", Choice.CreateIntegers(0, 10));
            form.AddNote("ePulse™", "Refer to TDS M01.158.125 for more details");
            if (!form.Open())
            {
                return false;
            }
            BuildWizard();
            return true;
        }
        /// <summary>
        /// Every quote gets one of each of these two items, whatever the configuration.
        /// </summary>
        private static void CalculateSmartBox(Quote quote)
        {
            quote.AddProduct(1, "EUP-B.001", new object[0]);
            quote.AddProduct(1, "SR32.UP-B.002", new object[0]);
        }
        /// <summary>
        /// Copies the wizard values onto the system, then rebuilds Sections and Rows from scratch,
        /// so any earlier layout edits are discarded.
        /// </summary>
        private void BuildWizard()
        {
            RackingHeight = WizardInfo.RackingHeight;
            RemoteControl = WizardInfo.RemoteControl;
            EPulse = WizardInfo.EPulse;
            EPulseLicenseCount = WizardInfo.EPulseLicenseCount;
            EPulseMobile = WizardInfo.EPulseMobile;
            DualAccess = WizardInfo.DualAccess;
            LEDGuard = WizardInfo.LEDGuard;
            RailType = WizardInfo.RailType;
            ShowRackingNotIncluded = WizardInfo.ShowRackingNotIncluded;
            NoGrout = WizardInfo.NoGrout;
            LaserAlignment = WizardInfo.LaserAlignment;
            CeilingHeight = WizardInfo.CeilingHeight;
            PalletsPerBay = WizardInfo.PalletsPerBay;
            IndustrialPLC = WizardInfo.IndustrialPLC;
            InAisleEStop = WizardInfo.InAisleEStop;
            SecurityPerimeter = WizardInfo.SecurityPerimeter;
            LadderSecurityKeyswitch = WizardInfo.LadderSecurityKeyswitch;
            AlarmInterface = WizardInfo.AlarmInterface;
            IndustrialRuggedRemoteControl = WizardInfo.IndustrialRuggedRemoteControl;
            // Every bay gets the same wizard RackingWidth as its length.
            Sections.Clear();
            for (int i = 0; i < WizardInfo.QuantityOfSections; i++)
            {
                var item = new Section();
                item.Length = WizardInfo.RackingWidth;
                Sections.Add(item);
            }
            // Rows are rebuilt with all carriages first, then all aisles. For example, 3 carriages
            // and 2 aisles give C C C A A.
            Rows.Clear();
            for (int i = 0; i < WizardInfo.QuantityOfCarriages; i++)
            {
                AddCarriage();
            }
            for (int j = 0; j < WizardInfo.QuantityOfAisles; j++)
            {
                AddAisle();
            }
        }
        private void CalculateAlarm(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptAlarmInterface);
            quote.SetIncluded(AlarmInterface);
            quote.AddProduct(1, "EALARMINT", new object[0]);
            quote.EndOption();
        }
        /// <summary>
        /// Two of this part per trolley on each carriage. For example, carriages with 3 and 4
        /// trolleys give 14.
        /// </summary>
        private void CalculateAttach(Quote quote)
        {
            quote.Paint("", delegate
            {
                foreach (Tortatia.SafeRAK.Carriage carriage in GetCarriages())
                {
                    quote.AddProduct(2 * carriage.Trolleys.Count, "SR32.125.001", new object[0]);
                }
            });
        }
        /// <summary>
        /// Entry sensor set: one RX and one TX for single access, two of each for dual access. The
        /// post count comes from GetCurtainPostsCount, so a -1 setting with DualAccess gives 4
        /// posts.
        /// </summary>
        private void CalculateCurtain(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptCurtain);
            quote.SetIncluded(true);
            int quantity = DualAccess ? 2 : 1;
            quote.AddProduct(quantity, "SR32.CAT4.SIK.RX", new object[0]);
            quote.AddProduct(quantity, "SR32.CAT4.SIK.TX", new object[0]);
            quote.Paint("", delegate
            {
                quote.AddProduct(GetCurtainPostsCount(), "SR32.330.001", new object[0]);
            });
            // The wires go under a nested category, and the Restore returns the quote to its
            // previous category before the option closes.
            quote.Save();
            quote.SetCategory("Electrical / Wires");
            quote.AddProduct(1, "SR32.EW.CBL02A.200", new object[0]);
            quote.AddProduct(1, "SR32.EW.CBL03A.200", new object[0]);
            if (DualAccess)
            {
                quote.AddProduct(1, "SR32.EW.CBL07A.200", new object[0]);
                quote.AddProduct(1, "SR32.EW.CBL08A.200", new object[0]);
            }
            quote.AddProduct(1, "SR32.SFTY.JMPR.05", new object[0]);
            quote.Restore();
            quote.EndOption();
        }
        /// <summary>
        /// When no licence is set the option is marked not included, but it still carries a
        /// quantity of at least 1.
        /// </summary>
        private void CalculateEPulse(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptEPulseSoftware);
            quote.SetIncluded(EPulseLicenseCount > 0);
            quote.AddProduct(Math.Max(1, EPulseLicenseCount), "EPULSE20", new object[0]);
            quote.EndOption();
        }
        private void CalculateEPulseMobile(Quote quote)
        {
            if (!EPulseMobile)
            {
                return;
            }
            quote.AddProduct(1, "EPULSE.MOBILE", new object[0]);
        }
        /// <summary>
        /// Per-carriage items and fixed quantities, then junction boxes. Three junction kinds are
        /// quoted: one of the first kind, count minus 2 of the middle kind (never below 0), and one
        /// of the last kind. For example, 5 carriages give 1, 3 and 1.
        /// </summary>
        private void CalculateExtra(Quote quote)
        {
            int count = GetCarriages().Count;
            quote.AddProduct(count, "D38.205.002", new object[0]);
            quote.AddProduct(count, "D38.205.004", new object[0]);
            quote.AddProduct(2.0, "D34.011.030", new object[0]);
            quote.AddProduct(500.0, "D37.510.603", new object[0]);
            quote.AddProduct(250.0, "D37.513.001", new object[0]);
            quote.Paint("", delegate
            {
                quote.AddProduct(1, "SR32.JNCTN.MSTRA.01", new object[0]);
                quote.AddProduct(Math.Max(0, count - 2), "SR32.JNCTN.SECA.01", new object[0]);
                quote.AddProduct(1, "SR32.JNCTN.ENDA.01", new object[0]);
            });
            // One sensor for every mobile carriage after the first. A system with one or no mobile
            // carriage adds none.
            int sensorCount = GetMobileCarriages().Count - 1;
            if (sensorCount > 0)
            {
                quote.AddProduct(sensorCount, "SR32.DIS.SENSOR.REF", new object[0]);
            }
        }
        private void CalculateFees(Quote quote)
        {
            quote.AddProduct(10.0, "TECH.000", new object[0]);
        }
        private void CalculateLasertAlignment(Quote quote)
        {
            if (!LaserAlignment)
            {
                return;
            }
            quote.AddProduct(1, "SR32.LASER.001", new object[0]);
            quote.AddProduct(1, "SR32.LASER.003", new object[0]);
        }
        /// <summary>
        /// Kits per side depend on the total section length: 1 up to 360, 2 beyond that. Strips are
        /// added for each carriage and once more after the loop.
        /// </summary>
        private void CalculateLEDGuard(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptLedGuardSafety);
            quote.SetIncluded(LEDGuard);
            double carriageLength = GetCarriageLength();
            int kitsPerSide = (carriageLength <= 360.0) ? 1 : 2;
            foreach (object carriage in GetCarriages())
            {
                quote.AddProduct(2 * kitsPerSide, "ELSLGCKIT", new object[0]);
                // The code carries the length in feet with the format 000.000. For example, 432
                // inches gives 36 feet and "ELSLGS036.000".
                quote.AddProduct(2.0, "ELSLGS{0:000.000}", new object[]
                {
                    carriageLength / 12.0
                });
            }
            quote.AddProduct(2 * kitsPerSide, "ELSLGCKIT", new object[0]);
            quote.AddProduct(2.0, "ELSLGS{0:000.000}", new object[]
            {
                carriageLength / 12.0
            });
            quote.AddProduct(1, "ELS.LGA.VIDCAP.CABLE", new object[0]);
            quote.EndOption();
        }
        private void CalculatePlaqueAncrage(Quote quote)
        {
            quote.Paint("", delegate
            {
                int count = Sections.Count;
                foreach (object carriage in GetCarriages())
                {
                    int quantity = 4 * (count + 1);
                    quote.AddProduct(quantity, "SR32.307.XXX", new object[0]);
                }
            });
        }
        /// <summary>
        /// Each rail adds its own lines.
        /// </summary>
        private void CalculateRails(Quote quote)
        {
            foreach (Rail rail in Rails)
            {
                rail.Calculate(quote);
            }
        }
        private static void CalculateRatchet(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptRatchet);
            quote.SetIncluded(true);
            quote.AddProduct(1, "SR32.126.001", new object[0]);
            quote.EndOption();
        }
        private void CalculateSecurityPerimeter(Quote quote)
        {
            if (!SecurityPerimeter)
            {
                return;
            }
            quote.AddProductUnique("???", new object[0]);
        }
        /// <summary>
        /// Only the first mobile carriage in row order is master; all later ones are cleared.
        /// </summary>
        private void ConfigureMaster()
        {
            bool master = true;
            foreach (MobileCarriage mobileCarriage in GetMobileCarriages())
            {
                mobileCarriage.Master = master;
                master = false;
            }
        }
        /// <summary>
        /// One rail at position 0 and one at each cumulative section end, so there is always one
        /// more rail than sections. For example, sections of 72 and 96 give rails at 0, 72 and 168,
        /// each as long as the system width.
        /// </summary>
        private void ConfigureRails()
        {
            double position = 0;
            Rails.Clear();
            Rails.Add(Tortatia.SafeRAK.Rail.Create(this.RailType, this.Rectangle.Width, position));
            foreach (Section section in this.Sections)
            {
                position += section.Length;
                this.Rails.Add(Tortatia.SafeRAK.Rail.Create(this.RailType, this.Rectangle.Width, position));
            }
        }
        /// <summary>
        /// Attaches every mobile carriage to this system, then sizes each row. The first pass sums
        /// widths and finds the tallest row. The second pass gives every row that height, so the
        /// rows line up in the plan view.
        /// </summary>
        private void ConfigureRows()
        {
            foreach (MobileCarriage mobileCarriage in GetMobileCarriages())
            {
                mobileCarriage.SetSafeRAK(this);
            }
            double width = 0;
            Rectangle.Height = 0;
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                row.RackingHeight = RackingHeight;
                row.PalletsPerBay = PalletsPerBay;
                // Height is reset before Configure, so the row computes its height from zero
                // instead of keeping the shared height from an earlier run.
                row.Rectangle.Height = 0;
                row.Configure();
                width += row.Rectangle.Width;
                Rectangle.Height = Math.Max(Rectangle.Height, row.Rectangle.Height);
            }
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                row.Rectangle.Height = Rectangle.Height;
            }
            Rectangle.Width = width;
        }
        /// <summary>
        /// The overall width sits 40 out and each row's width 20 out, so the two rows of dimensions
        /// don't overlap. The height dimension sits on the left side.
        /// </summary>
        private void DrawDimensions(IDrawer drawer)
        {
            drawer.DrawDimensionHorizontal("Width", 0, Rectangle.Height, Rectangle.Width, 40);
            drawer.DrawDimensionVertical("Height", 0, 0, Rectangle.Height, -20);
            double x = 0;
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                string label = string.Format("Row:{0}:Width", Rows.IndexOf(row));
                drawer.DrawDimensionHorizontal(label, x, Rectangle.Height, row.Rectangle.Width, 20);
                x += row.Rectangle.Width;
            }
        }
        /// <summary>
        /// Draws the ceiling at CeilingHeight without moving the caller's origin.
        /// </summary>
        private void DrawFrontCeiling(IDrawer drawer, double festoonLength)
        {
            var ceiling = new Ceiling();
            ceiling.Width = festoonLength;
            drawer.Save();
            drawer.Translate(0, CeilingHeight);
            ceiling.DrawFront(drawer);
            drawer.Restore();
        }
        /// <summary>
        /// Draws a post with its callout at the current origin. Save and Restore leave the caller's
        /// drawer state unchanged.
        /// </summary>
        private static void DrawFrontCurtainPost(IDrawer drawer, string comment)
        {
            var curtainPost = new CurtainPost();
            drawer.Save();
            curtainPost.DrawFront(drawer);
            drawer.DrawComment(0, 0, 24, -48, comment);
            drawer.Restore();
        }
        private static void DrawFrontFloor(IDrawer drawer, double festoonLength)
        {
            var floor = new Floor();
            floor.Width = festoonLength;
            floor.DrawFront(drawer);
        }
        /// <summary>
        /// The box is drawn 36 up and its "POWER BOX" callout is anchored at the same height. The
        /// caller's origin is unchanged.
        /// </summary>
        private static void DrawFrontPowerBox(IDrawer drawer)
        {
            var box = new PowerBox();
            drawer.Save();
            drawer.Translate(0, 36);
            box.DrawFront(drawer);
            drawer.Restore();
            drawer.DrawComment(0, 36, -24, -48, "POWER BOX");
        }
        private void DrawRails(IDrawer drawer)
        {
            foreach (Rail rail in Rails)
            {
                rail.Draw(drawer);
            }
        }
        /// <summary>
        /// Rows are drawn side by side, and Restore returns the origin to the system's left edge.
        /// </summary>
        private void DrawRows(IDrawer drawer)
        {
            drawer.Save();
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                row.Draw(drawer);
                drawer.Translate(row.Rectangle.Width, 0);
            }
            drawer.Restore();
        }
        /// <summary>
        /// Draws a translucent red notice (alpha 100) in the middle of the plan when
        /// ShowRackingNotIncluded is set.
        /// </summary>
        private void DrawWarning(IDrawer drawer)
        {
            if (!ShowRackingNotIncluded)
            {
                return;
            }
            drawer.SetFont("Arial", 32, Color.FromArgb(100, Color.Red));
            drawer.DrawString("Racking not Included", Rectangle.Width / 2, Rectangle.Height / 2);
        }
        /// <summary>
        /// The drawer is already at the system origin, so the zone is moved back by Rectangle.X and
        /// Rectangle.Y to draw in local coordinates.
        /// </summary>
        private void DrawZone(IDrawer drawer)
        {
            Rectangle zone = Zone;
            drawer.Save();
            drawer.SetPenStyle(PenStyle.Dashed);
            drawer.DrawRectangle(zone.X - Rectangle.X, zone.Y - Rectangle.Y, zone.Width, zone.Height);
            drawer.Restore();
        }
        /// <summary>
        /// Opens the editor of the first selected row in row order, then refreshes the application.
        /// Only one row is edited even when several are selected.
        /// </summary>
        private void EditAisles()
        {
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                if (row.Selected)
                {
                    row.Edit();
                    MoDrawApp.Update();
                    break;
                }
            }
        }
        /// <summary>
        /// Uses the same first-selected-row rule as EditAisles.
        /// </summary>
        private void EditCarriages()
        {
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                if (row.Selected)
                {
                    row.Edit();
                    MoDrawApp.Update();
                    break;
                }
            }
        }
        /// <summary>
        /// Context-menu handler: opens the system Properties form, then refreshes the application.
        /// </summary>
        private void EditSafeRAK()
        {
            Edit();
            MoDrawApp.Update();
        }
        /// <summary>
        /// Per bay: 2 × PalletsPerBay beams, doubled for back-to-back. For example, a 72 bay with 5
        /// levels and no tandem gives 10 beams of about 27.83 each, about 278.3 in total.
        /// </summary>
        private double GetBeamsWeight(MobileCarriage mobileCarriage)
        {
            double weight = 0;
            foreach (Section section in mobileCarriage.Sections)
            {
                double bayWeight = (double)((mobileCarriage.Tandem2.Value ? 2 : 1) * 2 * this.PalletsPerBay) * GetBeamWeight(section.Length);
                weight += bayWeight;
            }
            return weight;
        }
        /// <summary>
        /// Beam weight grows linearly with length. For example, length 72 gives about 27.83.
        /// </summary>
        private static double GetBeamWeight(double length)
        {
            return 0.347222 * length + 2.833333;
        }
        /// <summary>
        /// One frame more than the number of sections, doubled for back-to-back. For example, 3
        /// sections back-to-back give 8 frames, each weighed at the current RackingHeight.
        /// </summary>
        private double GetFramesWeight(MobileCarriage mobileCarriage)
        {
            int frameCount = mobileCarriage.Sections.Count + 1;
            double width = mobileCarriage.CarriageWidth2.Value;
            double height = this.RackingHeight;
            if (mobileCarriage.Tandem2.Value)
            {
                frameCount *= 2;
            }
            return frameCount * GetFrameWeight(width, height);
        }
        /// <summary>
        /// The result is linear in height. For example, a height of 108 gives about 85.90.
        /// </summary>
        private static double GetFrameWeight(double width, double height)
        {
            return 0.782066 * height + 1.441805;
        }
        private List<Tortatia.SafeRAK.Row> GetSelectedAisles()
        {
            return Rows.Where(row => row.Selected && row is Aisle).ToList<Tortatia.SafeRAK.Row>();
        }
        private List<Tortatia.SafeRAK.Row> GetSelectedCarriages()
        {
            return Rows.Where((Tortatia.SafeRAK.Row row) => row.Selected && row is Tortatia.SafeRAK.Carriage).ToList<Tortatia.SafeRAK.Row>();
        }
        /// <summary>
        /// Draws a thin bar across the full system width at the start and at each section end, so
        /// there are as many bars as rails.
        /// </summary>
        private void RenderRails(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetColor(Color.Black);
            foreach (Section section in Sections)
            {
                drawer.DrawCube(0.0, -0.20000000298023224, 0.0, Rectangle.Width, 0.4000000059604645, 0.20000000298023224);
                drawer.Translate(0.0, section.Length, 0.0);
            }
            drawer.DrawCube(0.0, -0.20000000298023224, 0.0, Rectangle.Width, 0.4000000059604645, 0.20000000298023224);
            drawer.Restore();
        }
        /// <summary>
        /// Rows are placed side by side along X in list order, matching the plan view.
        /// </summary>
        private void RenderRows(IDrawer3D drawer)
        {
            drawer.Save();
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                row.Render(drawer);
                drawer.Translate(row.Rectangle.Width, 0.0, 0.0);
            }
            drawer.Restore();
        }
    }
}
