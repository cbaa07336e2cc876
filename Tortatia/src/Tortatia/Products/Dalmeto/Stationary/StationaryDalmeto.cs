/*
 * Models a stationary pallet-racking system as an ordered list of rows (carriages and aisles) plus
 * a list of bay sections, and turns that model into layout, front and elevation drawings, a 3D
 * render, quote lines and validation messages. WizardInfo is the shared store of user choices: the
 * wizard and properties dialogs write it through a view model, and BuildWizard or EditWizard then
 * copy it into this object's own properties and sections. Calculate, Draw, DrawFront, Render and
 * Validate each call Configure first, which pushes racking height and pallets per bay into every
 * row, sizes the product rectangle from the rows, and marks the first mobile carriage as master
 * and the last as last. At the end of Calculate, quote lines are sorted by their position in
 * CategoryOrder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia;
using Tortatia.Products.Shared;
using Tortatia.Products.Stationary;
using Tortatia.Products.SafeRAK;
using Tortatia.MoClient;
using Tortatia.SafeRAK;
using MoDraw;
using Rectangle = System.Drawing.Rectangle;
using Utils.Core;
using Choice = MoDraw.Choice;
using Rail = Tortatia.SafeRAK.Rail;
using Row = Tortatia.SafeRAK.Row;
using Size = System.Drawing.Size;
using Floor = Tortatia.Products.SafeRAK2.Floor;
using PowerBox = Tortatia.Products.SafeRAK2.PowerBox;

namespace Tortatia.Products.Dalmeto.Stationary
{
    /// <summary>
    /// Base class for stationary products tipically bolted to the ground.
    /// </summary>
    public class StationaryDalmeto : Product, ISystem
    {
        // Const
        public const string RailCateory = "Rail";
        public const string TrackCategory = "Track";
        public const string CarriageCategory = "Carriage";
        public const string RackingCategory = "Racking";
        public const string ElectricalCategory = "Electrical";
        public const string OtherCategory = "Other";
        public const string ElectricalWiresCategory = "Electrical / Wires";

        protected const string LayoutPrefix = "Layout";
        protected const string FrontPrefix = "Front";
        protected const string ElevationPrefix = "Elevation";

        /// <summary>
        /// Sort order of quote lines used by CompareCategory; a category not in this list sorts
        /// after all listed ones.
        /// </summary>
        private static readonly List<string> CategoryOrder = new List<string> { RailCateory, CarriageCategory, 
            TrackCategory, ElectricalCategory, ElectricalWiresCategory, RackingCategory, OtherCategory};
        /// <summary>
        /// Shared by the wizard and properties dialogs so both open at the same size.
        /// </summary>
        protected static readonly Size FormSize = new Size(600, 610);

        protected Product EmergencyStopProduct;
        protected Product EndStopProduct;
        protected Product GroutProduct;

        // Variables
        public bool AlarmInterface { get; set; }

        public double CeilingGap { get; set; }

        public double CeilingHeight { get; set; }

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

        public List<Rail> Rails { get; set; }

        public Rail.RailTypeEnum RailType { get; set; }

        public int RemoteControl { get; set; }

        public List<Row> Rows { get; set; }

        public List<Section> Sections { get; set; }

        public bool SecurityPerimeter { get; set; }

        public bool ShowRackingNotIncluded { get; set; }

        public WizardInfo WizardInfo { get; set; }
        
        // Constructors
        public StationaryDalmeto()
        {
            // WizardInfo, the row list, the rail list and the section list are created here so
            // that later methods can add to them without null checks.
            WizardInfo = new WizardInfo();
            Rows = new List<Row>();
            Rails = new List<Rail>();
            Sections = new List<Section>();
            // Heights are kept as plain doubles; with these defaults DimC gives 120 - 108 - 7.1875
            // = 4.8125.
            CeilingHeight = 120.0;
            CeilingGap = 12.0;
            RackingHeight = 108.0;
            PalletsPerBay = 5;
            RemoteControl = 0;
            EPulse = false;
            EPulseMobile = false;
            DualAccess = false;
            NoGrout = false;
            RailType = Rail.RailTypeEnum.Embedded;
            ShowRackingNotIncluded = true;
            IndustrialRuggedRemoteControl = true;
            // Kept in step with the property above, since BuildWizard and EditWizard copy the
            // WizardInfo value back over it.
            WizardInfo.IndustrialRuggedRemoteControl = true;
            // -1 is the "Default" choice; GetCurtainPostsCount turns it into 2 or 4 depending on
            // DualAccess.
            CurtainPostsCount = -1;
        }

        // Properties
        public override global::MoDraw.Rectangle Zone
        {
            // Builds a new MoDraw rectangle from the current values of the product's Rectangle on
            // each read, so callers see the size left by the latest Configure.
            get { return new global::MoDraw.Rectangle(Rectangle.X, Rectangle.Y, Rectangle.Width, Rectangle.Height); }
        }


        // Methods
        public virtual void AddCarriage()
        {
            // A new carriage is appended to the end of the row list, so it becomes the rightmost
            // row in drawings and the last one in ConfigureMaster.
            MobileCarriage carriage = new MobileCarriage();

            Rows.Add(carriage);
        }


        public override void Calculate(Quote quote)
        {
            // Configure runs first so rows have the current racking height, master and last flags
            // before they add their lines.
            Configure();

            quote.UseOptionFamily("SafeRAKFamily");
            // The quote state is saved here and restored after the rows run, so the category
            // changes below do not leak to whatever called Calculate.
            quote.Save();
            // The track category is set and then the carriage category, so rows start under the
            // carriage category unless they change it themselves.
            quote.SetCategory(TrackCategory);
            quote.SetCategory(CarriageCategory);

            foreach (Row row in Rows)
            {
                row.Calculate(quote);
            }

            quote.SetCategory(OtherCategory);
            quote.Restore();

            // Sorting happens after Restore so it covers every line in the quote, including lines
            // added before this method ran.
            quote.AllLines.Sort(CompareCategory);
        }
        
        /// <summary>
        /// Orders quote lines first by where their category sits in CategoryOrder and then by
        /// product; lines with the same category fall back to the product comparison alone.
        /// </summary>
        protected int CompareCategory(QuoteLine line1, QuoteLine line2)
        {
            int index1 = CategoryOrder.IndexOf(line1.Category);
            int index2 = CategoryOrder.IndexOf(line2.Category);

            // An unknown category (IndexOf returns -1) is mapped to int.MaxValue so it sorts after
            // "Other"; two unknown categories compare as equal here.
            index1 = index1 == -1 ? int.MaxValue : index1;
            index2 = index2 == -1 ? int.MaxValue : index2;

            // The category comparison is doubled so that a category difference outweighs a product
            // comparison of -1, 0 or 1; for example Rail (0) against Track (2) gives 2 * -1 = -2
            // before the product term is added.
            return (2 * index1.CompareTo(index2)) + line1.Product.CompareTo(line2.Product);
        }


        /// <summary>
        /// Called before quoting, drawing, rendering and validating; LEDGuard is cleared and the
        /// rugged remote control is forced on each time, so values copied from WizardInfo for these
        /// two do not survive to those steps.
        /// </summary>
        public override void Configure()
        {
            LEDGuard = false;
            IndustrialRuggedRemoteControl = true;
            WizardInfo.IndustrialRuggedRemoteControl = true;

            // Rows are sized before master flags are set; ConfigureRows also links every mobile
            // carriage back to this product.
            ConfigureRows();
            ConfigureMaster();
        }

        /// <summary>
        /// Builds a racking description from WizardInfo and the current sections, configures it and
        /// returns it; nothing on this object is changed.
        /// </summary>
        public DalmetoRacking GetConfiguredDalmeto()
        {
            // Each bay contributes its FullLength, not its Length, so connector extra length is
            // part of what the racking sees.
            List<double> sectionsLengths = new List<double>();
            foreach (var section in this.Sections)
            {
                sectionsLengths.Add(section.FullLength);
            }

           DalmetoRacking dalmetoRacking=new DalmetoRacking();
           dalmetoRacking.IsStationary = true;
           dalmetoRacking.CalculateRowSpacers = true;
           dalmetoRacking.ExtraSpacerAbove14Feet = true;
           dalmetoRacking.ShelvingWidthA = WizardInfo.RackingDepth;
           // The second shelving depth is used only for tandem racking; otherwise it is 0, meaning
           // a single-depth run.
           dalmetoRacking.ShelvingWidthB = WizardInfo.Tandem ? this.WizardInfo.RackingDepth : 0;
           dalmetoRacking.FlueSpacer = WizardInfo.FlueSpacer;
           dalmetoRacking.Tiers = WizardInfo.PalletsPerBay;
           dalmetoRacking.ShelvingHeight = WizardInfo.RackingHeight;
           dalmetoRacking.SectionsLengths = sectionsLengths;  
           // Extra length depends on the connector and frame type; see GetExtraLength.
           dalmetoRacking.ExtraLength = GetExtraLength(this.WizardInfo);
           dalmetoRacking.FrameType = this.WizardInfo.Dalmeto.FrameType;
           dalmetoRacking.BeamType = this.WizardInfo.Dalmeto.BeamType;
           dalmetoRacking.ConnectorType = this.WizardInfo.Dalmeto.ConnectorType;
           dalmetoRacking.BeamSize = this.WizardInfo.Dalmeto.BeamSize;
           dalmetoRacking.BraceDepth = 1.5;
           dalmetoRacking.BraceHeight = 1.5;
           dalmetoRacking.SafetyBarType = this.WizardInfo.Dalmeto.SafetyBarType;
           dalmetoRacking.SafetyBarQuantity = this.WizardInfo.Dalmeto.SafetyBarQuantity;
           dalmetoRacking.ColorTypeFrames =this.WizardInfo.Dalmeto.ColorTypeFrames;
           dalmetoRacking.ColorTypeBeams = this.WizardInfo.Dalmeto.ColorTypeBeams;

           // Configure must run after every input is set, since it derives the racking from them.
           dalmetoRacking.Configure();
           return dalmetoRacking;
        }

        public override void CreateDefault()
        {
            // A new product starts with two carriages.
            AddCarriage();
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

        public double DimC()
        {
            // Clamped at 0 so a racking taller than the ceiling minus 86.25/12 (7.1875) gives no
            // negative clearance; with 120 and 108 this is 4.8125.
            return Math.Max(0, CeilingHeight - RackingHeight - 86.25 / 12.0);
        }

        public double DimF()
        {
            // With the default 108 this gives 108 + 7.1875 = 115.1875.
            return RackingHeight + 86.25 / 12.0;
        }

        public override void Draw(IDrawer drawer)
        {
            // The prefix is set before Configure and drawing so every annotation from this view is
            // tagged as layout.
            drawer.SetAnnotationPrefix(LayoutPrefix);
            Configure();

            drawer.Save();

            // The product's position and rotation are applied once here; rows and dimensions are
            // drawn in local coordinates and undone by the matching Restore.
            drawer.Translate(Rectangle.X, Rectangle.Y);
            drawer.Rotate(Rotation);

            DrawRows(drawer);
            DrawDimensions(drawer);
            DrawWarning(drawer);

            drawer.Restore();
        }

        /// <summary>
        /// Draws only the first mobile carriage in front view; with no mobile carriage nothing is
        /// drawn but the Save/Restore pair still balances.
        /// </summary>
        private void DrawElevationFront(IDrawer drawer)
        {
            drawer.Save();
            var mobileCarriage = GetMobileCarriages().FirstOrDefault();
            mobileCarriage?.DrawFront(drawer);
            mobileCarriage?.DrawFrontElevationDimensions(drawer);
            drawer.Restore();
        }

        private void DrawElevationSide(IDrawer drawer)
        {
            drawer.Save();
            var mobileCarriage = GetMobileCarriages().FirstOrDefault();
            mobileCarriage?.DrawSide(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Runs the drawing action against a drawer that records extents instead of painting, and
        /// returns the box it covered; the action is therefore run once here and again when it is
        /// really drawn.
        /// </summary>
        private RectangleF GetBounds(Action<IDrawer> action)
        {
            var bound = new BoundsGraphics2D();
            action(new Tortatia.Products.Shared.ExtensionDrawer(bound));
            return bound.GetBounds();
        }

        /// <summary>
        /// Will draw multiple views in an horizontal way with the associated title under it. Return the total rectangle
        /// of all the views.
        /// </summary>
        /// <param name="drawer">generic drawer.</param>
        /// <param name="views">List of title and drawing action.</param>
        /// <param name="span">Space in between views.</param>
        private RectangleF DrawHorizontalViews(IDrawer drawer, IEnumerable<(string, Action<IDrawer>)> views, float span)
        {
            // Starts empty so the first union yields just the first view's box.
            var rectangleF = RectangleF.Empty;
            var cursor = 0f;

            drawer.Save();
            foreach (var (title, action) in views)
            {
                // Measured before drawing, because the title position and the next view's offset
                // both depend on the view's size.
                var viewSize = GetBounds(action);

                drawer.Save();

                drawer.Translate(cursor, 0);
                action(drawer);
                // The title is centred under the view at half its width and 10 units below its
                // height.
                drawer.DrawString(title, viewSize.Width / 2d, viewSize.Height + 10);

                drawer.Restore();

                // The measured box is shifted by the cursor to match where the view was drawn.
                // Example: widths 100 and 80 with span 30 put the second view at 130, and the
                // union spans 0 to 210 when both boxes start at X 0.
                rectangleF = RectangleF.Union(rectangleF, new RectangleF(viewSize.X + cursor, viewSize.Y, viewSize.Width, viewSize.Height));
                // The next view starts after this one plus the gap.
                cursor += viewSize.Width + span;
            }
            drawer.Restore();

            return rectangleF;
        }

        public void DrawElevation(IDrawer drawer)
        {
            // Unlike Draw and DrawFront, this view does not call Configure, so it draws rows as
            // last configured.
            drawer.SetAnnotationPrefix(ElevationPrefix);
            // The legend is a shared instance; clearing it first keeps entries from earlier
            // drawings out of this one.
            Legend.Instance.Clear();

            var views = new (string, Action<IDrawer>)[]
            {
                ("FRONT VIEW", DrawElevationFront), 
                ("SIDE VIEW", DrawElevationSide) 
            };

            // Front and side views are laid out left to right 30 units apart.
            var bounds = DrawHorizontalViews(drawer, views, 30f);

            DrawFrontFloor(drawer, bounds.Width);
            // The legend goes 30 units to the right of the combined views.
            Legend.Instance.Draw(new DrawerGraphics2D(drawer), bounds.Width+30, bounds.Height);
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.SetAnnotationPrefix(FrontPrefix);
            Configure();

            // Width comes from the product rectangle that Configure just set from the sum of row
            // widths.
            double width = GetWidth();
            double powerBoxWidth = 48;
            double powerBoxHeight = 48;
            double floorHeight = 36;
            // The floor and ceiling lines run across power box, a 6 unit gap, the rows and 18
            // more; with a 240 row width that is 48 + 6 + 240 + 18 = 312.
            double festoonLength = powerBoxWidth + 6 + width + 18;

            drawer.Save();
            drawer.Translate(floorHeight, 0);
            drawer.Translate(0, powerBoxHeight);
            DrawFrontFloor(drawer, festoonLength);
            DrawFrontCeiling(drawer, festoonLength);

            // The origin moves past the power box width and the 6 unit gap so rows start where the
            // floor line accounts for them.
            drawer.Translate(powerBoxWidth, 0);
            drawer.Translate(6, 0);
            // Front dimensions are taken from the first mobile carriage only, and only when one
            // exists.
            if (GetMobileCarriages().Count > 0)
            {
                GetMobileCarriages().FirstOrDefault().DrawFrontDimensions(drawer);
            }
            // Rows are drawn side by side, each shifting the origin right by its own width.
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                row.DrawFront(drawer);
                drawer.Translate(row.Rectangle.Width, 0);
            }
            drawer.Restore();
        }

        public void DrawIsometric(IDrawer drawer)
        {
        }


        public override bool Edit()
        {
            // Editing always goes through the new dialog path.
            return EditNew();
        }    


        /// <summary>
        /// Opens the properties dialog filled from WizardInfo; returns true when the user confirms,
        /// and in either case copies WizardInfo into this object's properties through EditWizard.
        /// </summary>
        public virtual bool EditNew()
        {
            var vm = new StationaryDalmetoViewModel();
            // The view model is loaded from the current WizardInfo, so the dialog shows existing
            // choices, unlike WizardNew which starts from a fresh view model.
            vm.Load(WizardInfo);

            var form = new UIForm();
            form.SetTitle("Pallet Racking Properties");
            form.SetSize(FormSize.Width, FormSize.Height);

            form.AddComboBox<double>(CarriageCategory, vm.FlueSpacer);
            form.AddCheckBox(CarriageCategory, vm.Tandem);
            form.AddComboBox<ConnectorTypeEnum>("Racking Options", vm.DalmetoChoices.ConnectorType);
            form.AddComboBox<DalmetoFrameType>("Racking Options", vm.DalmetoChoices.FrameType);
            // Capacity notes are only shown when the client allows it; the same test gates every
            // capacity note and the capacity grid column below.
            if (MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote("Racking Options", vm.DalmetoChoices.FrameMaxMinCapacity);
            }
            form.AddComboBox<BeamTypeEnum>("Racking Options", vm.DalmetoChoices.BeamType);
            form.AddComboBox<BeamSize>("Racking Options", vm.DalmetoChoices.BeamSize);
            if (MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote("Racking Options", vm.DalmetoChoices.BeamMaxMinCapacity);
            }
            form.AddComboBox<SafetyBarTypeEnum>("Racking Options", vm.DalmetoChoices.SafetyBarType);
            form.AddComboBox<int>("Racking Options", vm.DalmetoChoices.SafetyBarQuantity);
            form.AddComboBox<ColorTypeEnum>("Racking Options", vm.DalmetoChoices.ColorTypeBeams);
            form.AddComboBox<ColorTypeEnum>("Racking Options", vm.DalmetoChoices.ColorTypeFrames);
            form.AddComboBox<double>(RackingCategory, vm.DalmetoChoices.RackingDepth);
            form.AddComboBox<double>(RackingCategory, vm.DalmetoChoices.RackingHeight);
            form.AddComboBox<int>(RackingCategory, vm.DalmetoChoices.PalletsPerBay);
            if (MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote(RackingCategory, vm.DalmetoChoices.FrameCapacity);
                form.AddNote(RackingCategory, vm.RackingLoadCapacityReference);
            }
            form.AddNote(RackingCategory, vm.WarningFrameBeam);
            form.AddNote(RackingCategory, vm.WarningRacking);
            // Sections are given current extra length and choice providers before the grid shows
            // them, so displayed widths and capacities match the selected connector.
            Sections.ForEach(x => x.ExtraLengthCC = GetExtraLength(WizardInfo));
            Sections.ForEach(x => x.SetRackingWidthChoices(vm.GetChoicesRackingWidth));
            Sections.ForEach(x => x.SetBeamCapacity(vm.GetBeamCapacity));
            var columns = new List<FieldUIItem>
            {
                new FieldUIItem("Length", "", "Racking Width")
            };

            if (MoClientAccess.ShowDalmetoCapacity())
            {
                columns.Add(new FieldUIItem("Capacity", "", "Beam Capacity"));
            }
            // The grid offers a 72" (12 * 6) section as its new-row choice.
            var idleChoices = new Choice[]
            {
                new Choice(Section.Create(12 * 6), "72\"")
            };

            // The BindingList wraps the Sections list itself, so bays added or removed in the grid
            // change Sections directly; the callback gives each new bay its width choices.
            form.AddGridView<Section>(new BindingList<Section>(Sections), "", "Bays", "Bays", columns.ToArray(), idleChoices, item =>
            {
                item.SetRackingWidthChoices(vm.GetChoicesRackingWidth);
            });
            form.AddComboBox<double>("Options", vm.CeilingHeight);

            if (form.Open())
            {
                // Only a confirmed dialog writes the view model back to WizardInfo.
                vm.Save(WizardInfo);
                EditWizard();
                return true;
            }

            // On cancel WizardInfo is unchanged, so this copy reapplies the existing choices and
            // refreshes section extra lengths.
            EditWizard();
            return false;
        }

        public List<Aisle> GetAisles()
        {
            // OfType keeps only rows that are aisles, preserving row order.
            return Rows.OfType<Aisle>().Select<Aisle, Aisle>(row => row).ToList();
        }

        public double GetCarriageLength()
        {
            // Sums bay Length, not FullLength, so connector extra length is not part of this
            // total.
            return Sections.Sum(section => section.Length);
        }

        public List<Carriage> GetCarriages()
        {
            return Rows.OfType<Carriage>().Select<Carriage, Carriage>(row => row).ToList();
        }

        public static List<Choice> GetChoicesCarriageWidth()
        {
            // The ISC client gets a larger upper bound (220 instead of 60); the lower bound is 2.5
            // * 12 = 30 in both cases.
            return Choice.CreateDimensions(2.5 * 12, global::MoDraw.MoDrawClient.Instance.IsISC ? 220 : 60, 1.0);
        }


        public static List<Choice> GetChoicesFlueSpacer()
        {
            // A zero spacer is always offered first and labelled as cantilever only.
            var choices = new List<Choice>
            {
                new Choice(0.0, $"{Measure.FormatInches(0.0)} (Cantilever Only)")
            };
            // The remaining choices start at 6; the upper bound is 18 for Tortatia and 12
            // otherwise.
            choices.AddRange(MoClientAccess.IsTortatia() ? Choice.CreateDimensions(0.5 * 12, 1.5 * 12, 1.0) : Choice.CreateDimensions(0.5 * 12, 1.0 * 12, 1.0));
            return choices;
         
        }

        public static List<Choice> GetChoicesQuantityOfSections()
        {
            // ISC allows 1 to 20 sections; other clients 1 to 11.
            return global::MoDraw.MoDrawClient.Instance.IsISC ? Choice.CreateIntegers(1, 20) : Choice.CreateIntegers(1, 11);
        }

        public static List<Choice> GetChoicesRackingDepth()
        {
            return global::MoDraw.MoDrawClient.Instance.IsISC ? Choice.CreateDimensions(30, 220, 1.0) : Choice.CreateDimensions(3.0 * 12, 5 * 12, 1.0);
        }

        public static List<Choice> GetChoicesRackingHeight()
        {
            return global::MoDraw.MoDrawClient.Instance.IsISC ? Choice.CreateDimensions(76, 35 * 12, 1.0) : Choice.CreateDimensions(76, 20.0 * 12, 1.0);
        }

        public static List<Choice> GetChoicesRackingWidth()
        {
            return global::MoDraw.MoDrawClient.Instance.IsISC ? Choice.CreateDimensions((36.0), (205.0), (1.0)) : Choice.CreateDimensions((36.0), (148.0), (1.0));
        }

        public override List<Command> GetCommands()
        {
            var list = new List<Command>();

            // The aisle command is offered only when at least one aisle row is selected.
            if (GetSelectedAisles().Count > 0)
            {
                list.Add(new Command("Aisle Properties ...", EditAisles));
            }

            list.Add(new Command("Properties ...", EditSafeRAK));

            return list;
        }

        public static List<Choice> GetCurtainPostsChoices()
        {
            // -1 stands for the default count that GetCurtainPostsCount resolves; explicit counts
            // run from 0 to 4.
            return new List<Choice>(6){new Choice(-1, "Default"), new Choice(0, "0"), new Choice(1, "1"), new Choice(2, "2"), new Choice(3, "3"), new Choice(4, "4")};
        }

        /// <summary>
        /// Resolves the stored count: -1 becomes 4 with dual access or 2 without; any other value
        /// is returned as stored.
        /// </summary>
        public int GetCurtainPostsCount()
        {
            if (CurtainPostsCount == -1)
            {
                if (DualAccess)
                {
                    return 4;
                }

                return 2;
            }

            return CurtainPostsCount;
        }

        public List<MobileCarriage> GetMobileCarriages()
        {
            return Rows.OfType<MobileCarriage>().Select<MobileCarriage, MobileCarriage>(row => row).ToList();
        }

        public int GetMotorCount()
        {
            // Adds up the motor count reported by each carriage row.
            return GetCarriages().Sum(carriage => carriage.GetMotorCount());
        }

        /// <summary>
        /// Each entry holds the distance from the previous rail, not an absolute position. Example:
        /// rails at 0, 96 and 192 give 0, 96 and 96.
        /// </summary>
        public List<Tortatia.LoadComputation.RailLoad> GetRailLoads()
        {
            var railLoads = new List<Tortatia.LoadComputation.RailLoad>();
            float position = 0;

            foreach (Rail rail in Rails)
            {
                var railLoad = new Tortatia.LoadComputation.RailLoad {Position = GenericService.Fix((float) rail.GetPosition() - position)};
                railLoads.Add(railLoad);
                // The absolute position is remembered so the next rail's entry is relative to this
                // one.
                position = (float) rail.GetPosition();
            }

            return railLoads;
        }

        /// <summary>
        /// Adds frame and beam weight for each mobile carriage; other row types add nothing.
        /// </summary>
        public double GetShelvingWeight()
        {
            double weight = 0;
            foreach (var mobileCarriage in GetMobileCarriages())
            {
                weight += GetFramesWeight(mobileCarriage);
                weight += GetBeamsWeight(mobileCarriage);
            }
            return weight;
        }

        public int GetTotalSections()
        {
            int section=0;
            foreach (var carriage in GetCarriages().OfType<MobileCarriage>())
            {
                // A tandem carriage has a second run of bays, so its sections are counted twice.
                section += carriage.Sections.Count;
                if ((bool) carriage.Tandem2)
                {
                    section += carriage.Sections.Count;
                }
            }
            return section;
        }

        public double GetWidth()
        {
            return Rectangle.Width;
        }

        /// <summary>
        /// Moves each selected row one place left, in list order; a row already at index 0 is
        /// reinserted at 0.
        /// </summary>
        public void MoveLeft()
        {
            foreach (var row in Rows.Where(row => row.Selected).ToList())
            {
                int index = Rows.IndexOf(row);
                Rows.Remove(row);
                // The index is clamped at 0 because Remove has already shortened the list and
                // Insert rejects negative indexes.
                Rows.Insert(Math.Max(0, index - 1), row);
            }
        }

        public void MoveRight()
        {
            // Selected rows are handled from right to left so a row that has just moved right is
            // not moved again when its neighbour is handled.
            foreach (var row in Rows.Where(row => row.Selected).Reverse().ToList())
            {
                int index = Rows.IndexOf(row);
                Rows.Remove(row);
                // After Remove the list is one shorter, so clamping to Count appends a row that
                // was last back at the end.
                Rows.Insert(Math.Min(Rows.Count, index + 1), row);
            }
        }

        public void RemoveRows()
        {
            // The selection is copied with ToList first because removing from Rows while
            // enumerating it directly would throw.
            foreach (Tortatia.SafeRAK.Row row in Rows.Where(row => row.Selected).ToList())
            {
                Rows.Remove(row);
            }
        }

        public override void Render(IDrawer3D drawer)
        {
            // Configure runs first so each row renders with current heights and flags.
            Configure();
            drawer.Save();
            RenderRows(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Hit-tests rows as vertical strips laid left to right from the product's X, each as wide
        /// as its row and as tall as the product; rotation is not applied here.
        /// </summary>
        public override bool Select(double x, double y)
        {
            // The strip starts with zero width and takes each row's width in turn.
            var rectangle = new global::MoDraw.Rectangle(Rectangle.X, Rectangle.Y, 0, Rectangle.Height);
            foreach (Tortatia.SafeRAK.Row row in Rows)
            {
                rectangle.Width = row.Rectangle.Width;
                if (rectangle.Contains(x, y))
                {
                    row.Selected = true;
                }
                else if (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control)
                {
                    row.Selected = false;
                }
                // The strip moves right by the row's width so it lines up with how DrawRows lays
                // rows out.
                rectangle.X += row.Rectangle.Width;
            }

            return base.Select(x, y);
        }


        public override void Validate(Validation validation)
        {
            // Configure runs first so widths and lengths checked below are current; it also clears
            // LEDGuard, so the LED Guard warning depends on an override of Configure keeping it.
            Configure();
            validation.AddImportant("Message.Warning.HD32K.Hardware");
            validation.AddImportant("Message.Warning.HD32K.MoNetForm");

            if (LEDGuard)
            {
                validation.AddWarning("Any SAFERAK project with LED Guard shall be reviewed for feasibility by the engineering department before any disclosure of price to customers.");
            }

            foreach (Carriage carriage in GetCarriages())
            {
                // Height to width ratio above 4 is rejected; for example 108 high over 24 wide is
                // 4.5 and raises the error.
                if (RackingHeight/carriage.Rectangle.Width > 4)
                {
                    validation.AddError("SAFERAK: Racking too high compare to its width.\nMaximum ratio is 4x.");
                }

                foreach (Section section in carriage.Sections)
                {
                    // A motorised bay shorter than 72 (6 * 12) raises an error; bays without a
                    // motor have no minimum here.
                    if (section.HasMotor && section.Length < 6.0*12.0)
                    {
                        validation.AddError("SAFERAK: Sections with a motor cannot be less than 72\"");
                    }
                }

                // 100 * 12 = 1200 is the carriage length limit, matching the 100' in the message.
                if (carriage.GetLength() > 100.0*12.0)
                {
                    validation.AddError("SAFERAK: Carriages cannot be longer than 100'");
                }
            }
        }


        public override bool Wizard()
        {
            // The wizard always goes through the new dialog path.
            return (WizardNew());
        }

        /// <summary>
        /// Runs the setup wizard from a fresh view model; on confirm it saves to WizardInfo and
        /// rebuilds sections and rows from it, on cancel nothing changes.
        /// </summary>
        public virtual bool WizardNew()
        {
            var form = new UIForm(); 
            // This view model is not loaded from WizardInfo, so the wizard opens with its own
            // defaults rather than current values.
            var vm = new StationaryDalmetoViewModel();

            form.SetTitle("Pallet Racking Wizard");
            form.SetSize(FormSize.Width, FormSize.Height);
            // Unlike the properties dialog, the wizard asks for the number of sections and one
            // racking width, which BuildWizard uses to build all bays alike.
            form.AddComboBox<int>(CarriageCategory, vm.QuantityOfSections);
            form.AddComboBox<double>(CarriageCategory, vm.FlueSpacer);
            form.AddCheckBox(CarriageCategory, vm.Tandem);
            form.AddComboBox<ConnectorTypeEnum>("Racking Options", vm.DalmetoChoices.ConnectorType);
            form.AddComboBox<DalmetoFrameType>("Racking Options", vm.DalmetoChoices.FrameType);
            if (MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote("Racking Options", vm.DalmetoChoices.FrameMaxMinCapacity);
            }

            form.AddComboBox<BeamTypeEnum>("Racking Options", vm.DalmetoChoices.BeamType);
            form.AddComboBox<BeamSize>("Racking Options", vm.DalmetoChoices.BeamSize);
            if (MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote("Racking Options", vm.DalmetoChoices.BeamMaxMinCapacity);
            }

            form.AddComboBox<SafetyBarTypeEnum>("Racking Options", vm.DalmetoChoices.SafetyBarType);
            form.AddComboBox<int>("Racking Options", vm.DalmetoChoices.SafetyBarQuantity);
            form.AddComboBox<ColorTypeEnum>("Racking Options", vm.DalmetoChoices.ColorTypeBeams);
            form.AddComboBox<ColorTypeEnum>("Racking Options", vm.DalmetoChoices.ColorTypeFrames);
            form.AddComboBox<double>(RackingCategory, vm.DalmetoChoices.RackingDepth);
            form.AddComboBox<double>(RackingCategory, vm.DalmetoChoices.RackingWidth);

            if (MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote(RackingCategory, vm.DalmetoChoices.BeamCapacity);
            }
            form.AddComboBox<double>(RackingCategory, vm.DalmetoChoices.RackingHeight);
            form.AddComboBox<int>(RackingCategory, vm.DalmetoChoices.PalletsPerBay);

            if (MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote(RackingCategory, vm.DalmetoChoices.FrameCapacity);
                form.AddNote(RackingCategory, vm.RackingLoadCapacityReference); 
            }

            form.AddNote(RackingCategory, vm.WarningFrameBeam);
            form.AddNote(RackingCategory, vm.WarningRacking);
            form.AddComboBox<double>("Options", vm.CeilingHeight);

            if (form.Open())
            {
                vm.Save(WizardInfo);
                // BuildWizard replaces existing sections and rows, so anything edited before is
                // discarded.
                BuildWizard();
                return true;
            }

            return false;
        }

        protected static void CalculateSmartBox(Quote quote)
        {
            quote.AddProduct(1, "EUP-B.001");
            quote.AddProduct(1, "SR32.UP-B.002");
        }

        /// <summary>
        /// Copies wizard choices into this object's properties, then rebuilds the product: one bay
        /// per requested section, each RackingWidth long, and a single carriage as the only row.
        /// </summary>
        public virtual void BuildWizard()
        {
            RackingHeight = WizardInfo.RackingHeight;
            RemoteControl = WizardInfo.RemoteControl;
            EPulse = WizardInfo.EPulse;
            EPulseLicenseCount = WizardInfo.EPulseLicenseCount;
            EPulseMobile = WizardInfo.EPulseMobile;
            DualAccess = WizardInfo.DualAccess;
            LEDGuard = WizardInfo.LEDGuard;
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
            // Sections are cleared before rows so the new carriage is created once the new bays
            // exist.
            Sections.Clear();
            for (int i = 0; i < WizardInfo.QuantityOfSections; i++)
            {
                var section = new Section {Length = WizardInfo.RackingWidth, ExtraLengthCC = GetExtraLength(WizardInfo)};
                Sections.Add(section);
            }
            Rows.Clear();
            AddCarriage();
        }


        /// <summary>
        /// Copies the same settings as BuildWizard but keeps existing sections and rows, only
        /// refreshing each bay's extra length for the current connector.
        /// </summary>
        protected virtual void EditWizard()
        {
            RackingHeight = WizardInfo.RackingHeight;
            RemoteControl = WizardInfo.RemoteControl;
            EPulse = WizardInfo.EPulse;
            EPulseLicenseCount = WizardInfo.EPulseLicenseCount;
            EPulseMobile = WizardInfo.EPulseMobile;
            DualAccess = WizardInfo.DualAccess;
            LEDGuard = WizardInfo.LEDGuard;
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
            Sections.ForEach(x => x.ExtraLengthCC = GetExtraLength(WizardInfo));
        }


        /// <summary>
        /// Returns the extra bay length the connector adds: frame depth plus 0.25 for Redirack, a
        /// fixed 3.375 for Teardrop, and 0 for any other connector. Example: a frame depth of 3
        /// with Redirack gives 3.25.
        /// </summary>
        public static double GetExtraLength(WizardInfo wizardInfo)
        {
            double extraLength=0;
            switch (wizardInfo.Dalmeto.ConnectorType)
            {
                case ConnectorTypeEnum.Redirack:
                    extraLength = wizardInfo.Dalmeto.FrameType.Depth + 0.25 ;
                    break;
                case ConnectorTypeEnum.Teardrop:
                    extraLength = 3.375;
                    break;
            }

            return extraLength;
        }

        protected void CalculateAlarm(Quote quote)
        {
            // Each option section is opened and closed around its products; SetIncluded marks
            // whether the option is part of the price.
            quote.BeginOption(SafeRAKOpts.OptAlarmInterface);
            quote.SetIncluded(AlarmInterface);
            quote.AddProduct(1, "EALARMINT");
            quote.EndOption();
        }


        protected void CalculateAttach(Quote quote)
        {
            // Paint wraps the added products; two attachments are added per trolley on every
            // carriage.
            quote.Paint("", delegate
                                {
                                    foreach (var carriage in GetCarriages())
                                    {
                                        // Attache de pice encastre
                                        quote.AddProduct(2*carriage.Trolleys.Count, "SR32.125.001");
                                    }
                                });
        }


        protected virtual void CalculateCurtain(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptCurtain);
            quote.SetIncluded(true);

            // Dual access covers both sides, so each transmitter and receiver is counted twice.
            int cover = DualAccess ? 2 : 1;

            // The shorter kit is used for widths below 65 * 12 = 780; width is the sum of row
            // widths set by Configure.
            if (GetWidth() < 65.0*12)
            {
                quote.AddProduct(cover, "SR32.CAT4.OMR.RX.01");
                quote.AddProduct(cover, "SR32.CAT4.OMR.TX.01");
            }
            else
            {
                quote.AddProduct(cover, "SR32.CAT4.OMR.RX.02");
                quote.AddProduct(cover, "SR32.CAT4.OMR.TX.02");
            }

            // The post count comes from GetCurtainPostsCount, so the -1 default becomes 2 or 4
            // here.
            quote.Paint("", delegate { quote.AddProduct(GetCurtainPostsCount(), "SR32.330.001"); });

            // Cables are listed under the wires category; Save and Restore return the quote to its
            // previous category afterwards.
            quote.Save();
            quote.SetCategory(ElectricalWiresCategory);
            quote.AddProduct(1, "SR32.EW.CBL02A.200");
            quote.AddProduct(1, "SR32.EW.CBL03A.200");
            // Dual access adds a second pair of cables for the other side.
            if (DualAccess)
            {
                quote.AddProduct(1, "SR32.EW.CBL07A.200");
                quote.AddProduct(1, "SR32.EW.CBL08A.200");
            }
            quote.AddProduct(1, "SR32.SFTY.JMPR.05");
            quote.Restore();

            quote.EndOption();
        }

        protected void CalculateEPulse(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptEPulseSoftware);
            // The option counts as included only with at least one license, but at least one
            // license is added so the line has a non-zero quantity either way.
            quote.SetIncluded(EPulseLicenseCount > 0);
            quote.AddProduct(Math.Max(1, EPulseLicenseCount), "EPULSE20");
            quote.EndOption();
        }

        protected void CalculateEPulseMobile(Quote quote)
        {
            // Nothing is added unless mobile access is enabled.
            if (!EPulseMobile)
            {
                return;
            }

            quote.AddProduct(1, "EPULSE.MOBILE");
        }

        protected virtual void CalculateExtra(Quote quote)
        {
            // The first two products scale with the number of carriage rows; the next three use
            // fixed quantities.
            int carriageCount = GetCarriages().Count;
            quote.AddProduct(carriageCount, "D38.205.002");
            quote.AddProduct(carriageCount, "D38.205.004");
            quote.AddProduct(2, "D34.011.030");
            quote.AddProduct(500, "D37.510.603");
            quote.AddProduct(250, "D37.513.001");
            quote.Paint("", delegate
                                {
                        quote.AddProduct(1, "SR32.JNCTN.MSTRA.01");
                        // One master and one end junction are always added, with a section
                        // junction for each carriage in between; 3 carriages give 1, while 1 or 2
                        // give 0 because of the clamp.
                        quote.AddProduct(Math.Max(0, carriageCount - 2), "SR32.JNCTN.SECA.01");
                        quote.AddProduct(1, "SR32.JNCTN.ENDA.01");
                });
        }

        protected void CalculateLasertAlignment(Quote quote)
        {
            // Added once per product only when laser alignment is chosen.
            if (LaserAlignment)
            {
                quote.AddProduct(1, "SR32.LASER.001");
            }
        }

        protected void CalculateLEDGuard(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptLedGuardSafety);
            quote.SetIncluded(LEDGuard);

            // Carriage length is the sum of bay lengths; up to 30 * 12 = 360 uses one segment per
            // side, longer uses two.
            double carriageLength = GetCarriageLength();
            int ledSegments = carriageLength <= (30.0 * 12) ? 1 : 2;

            foreach (var carriage in GetCarriages())
            {
                quote.AddProduct(2 * ledSegments, "ELSLGCKIT");
                // The product code carries the length in feet with three decimals; a length of 480
                // gives 40, formatted as 040.000.
                quote.AddProduct(2, "ELSLGS{0:000.000}", carriageLength / 12.0);
            }

            // After the per-carriage loop, one more set of kits and strips is added for the
            // product as a whole.
            quote.AddProduct(2 * ledSegments, "ELSLGCKIT");
            quote.AddProduct(2, "ELSLGS{0:000.000}", carriageLength / 12.0);
            quote.AddProduct(1, "ELS.LGA.VIDCAP.CABLE");
            quote.EndOption();
        }

        protected void CalculatePlaqueAncrage(Quote quote)
        {
            quote.Paint("", delegate
                                {
                                    // Every carriage gets 4 plates per rail, with one rail more
                                    // than there are bays; 3 bays give 4 * 4 = 16 plates per
                                    // carriage.
                                    int sectionQuantity = Sections.Count;

                                    foreach (var carriage in GetCarriages())
                                    {
                                        // Ancrage 1 ou 2 rails
                                        int quantity = 4 * (sectionQuantity + 1);
                                        quote.AddProduct(quantity, "SR32.307.XXX");
                                    }
                                });
        }

        protected void CalculateRails(Quote quote)
        {
            // Each rail adds its own lines; the list is built by ConfigureRails, which is not
            // called from Configure in this class.
            foreach (Rail rail in Rails)
            {
                rail.Calculate(quote);
            }
        }

        protected static void CalculateRatchet(Quote quote)
        {
            // The ratchet is always included as one unit.
            quote.BeginOption(SafeRAKOpts.OptRatchet);
            quote.SetIncluded(true);
            quote.AddProduct(1, "SR32.126.001");
            quote.EndOption();
        }

        protected void CalculateSecurityPerimeter(Quote quote)
        {
            // Nothing is added unless a security perimeter is chosen.
            if (!SecurityPerimeter)
            {
                return;
            }

            quote.AddProductUnique("???");
        }

        /// <summary>
        /// The first mobile carriage is flagged master and all later ones are not; the last one is
        /// also flagged last, so a single carriage is both.
        /// </summary>
        protected void ConfigureMaster()
        {
            bool master = true;
            var mobileCarriages = GetMobileCarriages();

            foreach (MobileCarriage mobileCarriage in mobileCarriages)
            {
                mobileCarriage.Master = master;
                master = false;
            }
            var lastCarriage = mobileCarriages.LastOrDefault();
            // With no mobile carriages there is no last carriage to flag.
            if (lastCarriage != null)
            {
                lastCarriage.Last = true;
            }
        }

        /// <summary>
        /// Builds one rail at position 0 and one more at the far end of each bay, using FullLength,
        /// so n bays give n + 1 rails; every rail spans the product width.
        /// </summary>
        protected void ConfigureRails()
        {
            double position = 0;

            Rails.Clear();
            Rails.Add(Rail.Create(RailType, Rectangle.Width, position));

            foreach (Section section in Sections)
            {
                position += section.FullLength;
                Rails.Add(Rail.Create(RailType, Rectangle.Width, position));
            }
        }

        /// <summary>
        /// Sizes every row and then the product: the product width is the sum of row widths and its
        /// height is the tallest row's height.
        /// </summary>
        protected virtual void ConfigureRows()
        {
            foreach (var mobileCarriage in GetMobileCarriages())
            {
                // Carriages are linked to this product before they are configured, since their own
                // configuration may read its settings.
                mobileCarriage.SetSafeRAK(this);
            }             

            // Size
            double width = 0;

            // Height is reset so the loop below finds the maximum of the current rows rather than
            // keeping an old, taller value.
            Rectangle.Height = 0;
            foreach (var row in Rows)
            {
                row.RackingHeight = RackingHeight;
                row.PalletsPerBay = PalletsPerBay;
                // A row's height is cleared before it configures itself, so it is computed afresh
                // and not taken from the equalised height of a previous pass.
                row.Rectangle.Height = 0;
                row.Configure();

                width += row.Rectangle.Width;
                Rectangle.Height = Math.Max(Rectangle.Height, row.Rectangle.Height);
            }

            // Every row is then stretched to the tallest row's height so they line up in drawings
            // and hit tests.
            foreach (Row row in Rows)
            {
                row.Rectangle.Height = Rectangle.Height;
            }

            Rectangle.Width = width;
        }

        protected void DrawDimensions(IDrawer drawer)
        {
            // The width dimension sits under the rows and the height dimension to the left of
            // them, 20 units away.
            drawer.DrawDimensionHorizontal("Width", 0, Rectangle.Height, Rectangle.Width, 20);
            drawer.DrawDimensionVertical("Height", 0, 0, Rectangle.Height, -20.0);
        }

        protected void DrawFrontCeiling(IDrawer drawer, double festoonLength)
        {
            drawer.Save();
            // The ceiling is a horizontal line at CeilingHeight across the whole front length.
            drawer.DrawLine(0, CeilingHeight, festoonLength, CeilingHeight);
            drawer.Restore();
        }

        protected static void DrawFrontCurtainPost(IDrawer drawer, string comment)
        {
            var curtainPost = new CurtainPost();

            drawer.Save();
            curtainPost.DrawFront(drawer);
            // The comment leader runs from the post's base to a point 24 right and 48 below.
            drawer.DrawComment(0, 0, 2 * 12, -4 * 12, comment);
            drawer.Restore();
        }

        protected static void DrawFrontFloor(IDrawer drawer, double festoonLength)
        {
            var floor = new Floor {Width = festoonLength};
            floor.DrawFront(drawer);
        }

        protected static void DrawFrontPowerBox(IDrawer drawer)
        {
            var powerBox = new PowerBox();

            drawer.Save();
            // The box is drawn 3 * 12 = 36 up from the current origin, and its comment is anchored
            // at the same point.
            drawer.Translate(0, 3 * 12);
            powerBox.DrawFront(drawer);
            drawer.Restore();

            drawer.DrawComment(0, 3 * 12, -2 * 12, -4 * 12, "POWER BOX");
        }

        protected void DrawRails(IDrawer drawer)
        {
            foreach (Rail rail in Rails)
            {
                rail.Draw(drawer);
            }
        }


        /// <summary>
        /// Rows are drawn side by side, each shifting the origin by its own width, in the same
        /// order Select tests them.
        /// </summary>
        protected void DrawRows(IDrawer drawer)
        {
            drawer.Save();

            foreach (Row row in Rows)
            {
                row.Draw(drawer);
                drawer.Translate(row.Rectangle.Width, 0);
            }

            drawer.Restore();
        }

        protected void DrawWarning(IDrawer drawer)
        {
        }

        /// <summary>
        /// Opens the editor of the first selected row only, refreshes the application and stops;
        /// with no selection nothing happens.
        /// </summary>
        protected void EditAisles()
        {
            foreach (var row in Rows)
            {
                if (row.Selected)
                {
                    row.Edit();
                    MoDrawApp.Update();
                    return;
                }
            }
        }

        /// <summary>
        /// Behaves like EditAisles: only the first selected row of any type is edited.
        /// </summary>
        protected void EditCarriages()
        {
            foreach (var row in Rows)
            {
                if (row.Selected)
                {
                    row.Edit();
                    MoDrawApp.Update();
                    return;
                }
            }
        }


        protected void EditSafeRAK()
        {
            // Opens the properties dialog and refreshes the application whether or not it was
            // confirmed.
            Edit();
            MoDrawApp.Update();
        }

        protected double GetBeamsWeight(MobileCarriage mobileCarriage)
        {
            double beamsWeight = 0;
            foreach (Section section in mobileCarriage.Sections)
            {
                // Each bay has two beams per pallet level, doubled for tandem. Example: 5 pallets
                // per bay, a 72 bay, single depth: 2 * 5 * 27.833 = 278.33.
                double currentWeight = (mobileCarriage.Tandem2.Value ? 2 : 1) * 2 * PalletsPerBay * GetBeamWeight(section.Length);
                beamsWeight += currentWeight;
            }
            return beamsWeight;
        }


        protected static double GetBeamWeight(double length)
        {
            // Linear in length; a 72 bay gives 0.347222 * 72 + 2.833333 = 27.833.
            return 0.347222 * length + 2.833333;
        }

        protected double GetFramesWeight(MobileCarriage mobileCarriage)
        {
            // One frame more than there are bays, doubled for tandem; the weight per frame comes
            // only from RackingHeight through GetFrameWeight.
            var quantity = mobileCarriage.Sections.Count+1;
            var width = mobileCarriage.CarriageWidth2.Value;
            var height = RackingHeight;

            if (mobileCarriage.Tandem2.Value)
            {
                quantity *= 2;
            }

            return quantity * GetFrameWeight(width, height);
        }

        protected static double GetFrameWeight(double width, double height)
        {
            // Linear in height; with the default 108 this gives 0.782066 * 108 + 1.441805 =
            // 85.905.
            return 0.782066 * height + 1.441805;
        }

        protected List<Row> GetSelectedAisles()
        {
            // Used by GetCommands to decide whether the aisle command is offered.
            return Rows.Where(row => row.Selected && row is Aisle).ToList();
        }


        protected List<Row> GetSelectedCarriages()
        {
            return Rows.Where(row => row.Selected && row is Carriage).ToList();
        }

        protected void RenderRails(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.SetColor(global::MoDraw.Color.Black);

            // One bar is drawn at the start of each bay and a final one after the loop, so n bays
            // give n + 1 bars, each spanning the product width.
            foreach (Section section in Sections)
            {
                drawer.DrawCube(0, -0.2f, 0, Rectangle.Width, 0.4f, 0.2f);
                // Steps along the y axis by bay Length, not FullLength.
                drawer.Translate(0, section.Length, 0);
            }
            drawer.DrawCube(0, -0.2f, 0, Rectangle.Width, 0.4f, 0.2f);
            drawer.Restore();
        }

        protected void RenderRows(IDrawer3D drawer)
        {
            drawer.Save();

            foreach (Row row in Rows)
            {
                row.Render(drawer);
                // Rows are placed side by side along x by their widths, matching the 2D layout.
                drawer.Translate(row.Rectangle.Width, 0, 0);
            }

            drawer.Restore();
        }
    }
}
