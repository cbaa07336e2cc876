/*
 * Models a mobile racking layout as a left-to-right list of rows (carriages and aisles), with one
 * shared list of sections (bays) that sets the length of every carriage and where the rails go.
 * Configure is the central step: it lays out the rows, rebuilds the rails and recreates the helper
 * products, and Calculate, Draw, DrawFront, Render and Validate all call it first. Settings from
 * the property and wizard forms are kept in WizardInfo, and BuildWizard or EditWizard copy them
 * onto the model's own properties. Calculate then adds quote lines one category at a time and
 * sorts them at the end by CategoryOrder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.LoadComputation;
using Tortatia.Products.Dalmeto;
using Tortatia.Products.Shared;
using MoDraw;
using Newtonsoft.Json;
using Utils.Core;
using Color = MoDraw.Color;
using Rectangle = MoDraw.Rectangle;
using Size = System.Drawing.Size;
using Tortatia.Products.SafeRAK;

// ReSharper disable AccessToModifiedClosure
// ReSharper disable LocalizableElement
// ReSharper disable UnusedParameter.Local

namespace Tortatia.Products.SafeRAK2
{
    /// <summary>
    /// Dimensions throughout are in inches: defaults are written as feet times 12, and Validate
    /// compares carriage length with 100 * 12 for a 100' limit.
    /// </summary>
    public class SafeRAKGen2 : Product, IMobile, ISystem, IExtensionProduct
    {
        /// <summary>
        /// Excluded from JSON, so an instance read back from JSON needs this assigned again before
        /// NeedSeismicRails can read its seismic zone.
        /// </summary>
        [JsonIgnore]
        public ExtensionSystem ExtensionSystem { get; set; }
        
        public const string Title = "SAFERAK®";
        protected const string LayoutPrefix = "Layout";
        protected const string FrontPrefix = "Front";
        protected const string ElevationPrefix = "Elevation";
        public const string RailCateory = "Rail";
        public const string TrackCategory = "Track";
        public const string CarriageCategory = "Carriage";
        public const string RackingCategory = "Racking";
        public const string ElectricalCategory = "Electrical";
        public const string OtherCategory = "Other";
        public const string ElectricalWiresCategory = "Electrical / Wires";
        protected static readonly Size FormSize = new Size(600, 610);
        /// <summary>
        /// A category's position in this list sets its sort rank in CompareCategory, so reordering
        /// the list reorders the quote. A category that is not listed sorts after all listed ones.
        /// </summary>
        private static readonly List<string> CategoryOrder = new List<string>(new[] { RailCateory, CarriageCategory, TrackCategory, ElectricalCategory, ElectricalWiresCategory, RackingCategory, OtherCategory });

        public bool AlarmInterface { get; set; }
        public double CeilingGap { get; set; }
        public double CeilingHeight { get; set; }
        public int CurtainPostsCount { get; set; }
        public bool DualAccess { get; set; }
        public bool EPulse { get; set; }
        public int EPulseLicenseCount { get; set; }
        public bool EPulseMobile { get; set; }
        public bool InAisleEStop { get; set; }
        public bool IlluminatedEStops { get; set; }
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
        /// <summary>
        /// The zone is the layout rectangle with 30 added above and below. For a rectangle at Y 100
        /// with height 200, the zone starts at Y 70 and is 260 tall.
        /// </summary>
        public override Rectangle Zone
        {
            get
            {
                return new Rectangle(Rectangle.X, Rectangle.Y - 30, Rectangle.Width, Rectangle.Height + 60);
            }
        }

        public WizardInfo WizardInfo { get; set; }

        /// <summary>
        /// These helper products are created again on every Configure call and stay null until the
        /// first one, which is why Calculate and DrawFront call Configure before they use them.
        /// </summary>
        protected Product EmergencyStopProduct;
        protected Product EndStopProduct;
        protected Product GroutProduct;
        protected Product PowerProduct;
        protected Product SecurityProduct;
        protected Track TrackProduct;
        
        public SafeRAKGen2()
        {
            WizardInfo = new WizardInfo();
            Rows = new List<Row>();
            Rails = new List<Rail>();
            Sections = new List<Section>();
            // Default ceiling is 120 (10') and racking height is 108 (9'), so DimC gives 120 - 108
            // - 7.1875 = 4.8125.
            CeilingHeight = 10 * 12;
            CeilingGap = 12;
            RackingHeight = 9 * 12;
            PalletsPerBay = 5;
            RemoteControl = 0;
            EPulse = false;
            EPulseMobile = false;
            DualAccess = false;
            NoGrout = false;
            RailType = Rail.RailTypeEnum.Embedded;
            ShowRackingNotIncluded = true;
            IndustrialRuggedRemoteControl = true;
            WizardInfo.IndustrialRuggedRemoteControl = true;
            // -1 matches the "Default" entry in GetCurtainPostsChoices; GetCurtainPostsCount turns
            // it into 2 or 4 depending on DualAccess.
            CurtainPostsCount = -1;
        }

        /// <summary>
        /// The aisle takes the wizard's aisle width at the moment of the call; changing WizardInfo
        /// later does not resize aisles that already exist.
        /// </summary>
        public void AddAisle()
        {
            var aisle = new Aisle
            {
                AisleWidth = WizardInfo.AisleWidth,
            };
            Rows.Add(aisle);
        }

        public void AddCarriage()
        {
            var mobileCarriage = new MobileCarriage();
            Rows.Add(mobileCarriage);
        }

        /// <summary>
        /// Fills the quote in a fixed order of categories: rails, track, carriages, electrical,
        /// then other. Every product added after a SetCategory call is filed under that category
        /// until the next SetCategory call.
        /// </summary>
        public override void Calculate(Quote quote)
        {
            // Configure must run first: the rails, grout, end stop, track, power and emergency
            // stop objects used below are rebuilt from the current rows and sections.
            Configure();

            quote.UseOptionFamily("SafeRAKFamily");
            // The quote state is saved here and restored after the last product, so the category
            // changes below stay inside this calculation.
            quote.Save();
            quote.SetCategory(RailCateory);
            CalculateRails(quote);
            GroutProduct.Calculate(quote);
            EndStopProduct.Calculate(quote);
            quote.SetCategory(TrackCategory);
            TrackProduct.Calculate(quote);
            quote.SetCategory(CarriageCategory);
            foreach (Row row in Rows)
            {
                row.Calculate(quote);
            }
            CalculateAttach(quote);
            // Anchor plaques are quoted only when the racking comes from another supplier.
            if (WizardInfo.RackingSupplier == RackingSupplierEnum.Others)
            {
                CalculatePlaqueAncrage(quote);
            }
            quote.SetCategory(ElectricalCategory);
            PowerProduct.Calculate(quote);
            EmergencyStopProduct.Calculate(quote);
            CalculateEPulse(quote);
            CalculateSecurityPerimeter(quote);
            CalculateLEDGuard(quote);
            CalculateCurtain(quote);
            CalculateAlarm(quote);
            quote.SetCategory(OtherCategory);
            CalculateRatchet(quote);
            CalculateExtra(quote);
            CalculateLasertAlignment(quote);
            CalculateFees(quote);
            CalculateFirmware(quote);
            quote.Restore();
            
            // Lines are added in calculation order, so they are sorted once at the end to group
            // them by CategoryOrder.
            quote.AllLines.Sort((line1, line2) =>CompareCategory(line1, line2));
        }

        private void CalculateFirmware(Quote quote)
        {
            quote.AddProduct0("W300.3.XX");
        }

        /// <summary>
        /// Sort comparer that orders quote lines by their category rank first and by product
        /// second.
        /// </summary>
        protected int CompareCategory(QuoteLine line1, QuoteLine line2)
        {
            var i1 = CategoryOrder.IndexOf(line1.Category);
            var i2 = CategoryOrder.IndexOf(line2.Category);
            // A category missing from CategoryOrder gets rank int.MaxValue, so it sorts last. Two
            // unlisted categories compare equal here and fall back to product order.
            i1 = i1 == -1 ? int.MaxValue : i1;
            i2 = i2 == -1 ? int.MaxValue : i2;

            // The category comparison is doubled so that it outweighs a product comparison of -1,
            // 0 or 1. For ranks 1 and 3 with products in the opposite order, 2 * -1 + 1 = -1, so
            // category still wins. Products decide only when the ranks are equal.
            return (2 * i1.CompareTo(i2)) + line1.Product.CompareTo(line2.Product);
        }

        /// <summary>
        /// Rows are configured before rails because ConfigureRails reads Rectangle.Width, and
        /// ConfigureRows sets that width. The helper products are created last, so they see the
        /// finished rows, rails and master flags.
        /// </summary>
        public override void Configure()
        {
            // LEDGuard is forced off on every call, so any code that runs after Configure,
            // including CalculateLEDGuard and the LEDGuard check in Validate, sees it as false.
            LEDGuard = false;
            IndustrialRuggedRemoteControl = true;
            WizardInfo.IndustrialRuggedRemoteControl = true;
            ConfigureRows();
            ConfigureRails();
            ConfigureMaster();
            GroutProduct = Grout.Create(this);
            TrackProduct = Track.Create(this);
            EndStopProduct = EndStop.Create(this);
            PowerProduct = Power.Create(this);
            EmergencyStopProduct = EmergencyStop.Create(this);
        }

        /// <summary>
        /// Builds a racking model from the wizard settings, giving it one length per section
        /// (FullLength, which includes any extra length) and the extra length per bay from
        /// GetExtraLength. Configure is called on it before it is returned.
        /// </summary>
        public DalmetoRacking GetConfiguredDalmeto()
        {
            var sectionsLengths = new List<double>();
            foreach (var section in Sections)
            {
                sectionsLengths.Add(section.FullLength);
            }

            var dalmetoRacking = new DalmetoRacking
            {
                CalculateRowSpacers = false,
                ExtraSpacerAbove14Feet = false,
                ShelvingWidthA = WizardInfo.RackingDepth,
                FlueSpacer = WizardInfo.FlueSpacer
            };
            // The second shelving width is used only for tandem layouts; without tandem it is 0.
            dalmetoRacking.ShelvingWidthB = WizardInfo.Tandem ? WizardInfo.RackingDepth : 0;
            dalmetoRacking.Tiers = WizardInfo.PalletsPerBay;
            dalmetoRacking.ShelvingHeight = WizardInfo.RackingHeight;
            dalmetoRacking.SectionsLengths = sectionsLengths;
            dalmetoRacking.ExtraLength = GetExtraLength(WizardInfo);
            dalmetoRacking.FrameType = WizardInfo.FrameType;
            dalmetoRacking.BeamType = WizardInfo.BeamType;
            dalmetoRacking.ConnectorType = WizardInfo.ConnectorType;
            dalmetoRacking.BeamSize = WizardInfo.BeamSize;
            dalmetoRacking.BraceDepth = 1.5;
            dalmetoRacking.BraceHeight = 1.5;
            dalmetoRacking.SafetyBarType = WizardInfo.SafetyBarType;
            dalmetoRacking.SafetyBarQuantity = WizardInfo.SafetyBarQuantity;
            dalmetoRacking.ColorTypeFrames = WizardInfo.ColorTypeFrames;
            dalmetoRacking.ColorTypeBeams = WizardInfo.ColorTypeBeams;


            dalmetoRacking.Configure();
            return dalmetoRacking;
        }

        /// <summary>
        /// The default layout is carriage, aisle, carriage, so the single aisle lies between the
        /// two carriages.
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
        /// Space left above the racking plus 7.1875, never negative. With a ceiling of 120 and
        /// racking of 115, 120 - 115 - 7.1875 = -2.1875, which is clamped to 0.
        /// </summary>
        public double DimC()
        {
            return Math.Max(0, CeilingHeight - RackingHeight - 7.1875);
        }

        /// <summary>
        /// Validate compares this height with the ceiling. With the defaults, 108 + 7.1875 =
        /// 115.1875 leaves only 4.8125 below a 120 ceiling, which is under 36 and raises the
        /// festoon error.
        /// </summary>
        public double DimF()
        {
            return RackingHeight + 7.1875;
        }

        /// <summary>
        /// Configure runs before drawing so the rails and row widths match the current state. The
        /// translate and rotate calls set the layout's own frame, and Restore removes them at the
        /// end.
        /// </summary>
        public override void Draw(IDrawer drawer)
        {
            drawer.SetAnnotationPrefix(LayoutPrefix);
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

        /// <summary>
        /// Only the first mobile carriage is drawn in elevation. With no mobile carriage, the
        /// null-conditional calls leave the view empty.
        /// </summary>
        private void DrawElevationFront(IDrawer drawer)
        {
            var carriage = GetMobileCarriages().FirstOrDefault();
            carriage?.DrawFront(drawer);
            carriage?.DrawFrontElevationDimensions(drawer);
        }

        private void DrawElevationSide(IDrawer drawer)
        {
            var carriage = GetMobileCarriages().FirstOrDefault();
            carriage?.DrawSide(drawer);
        }

        /// <summary>
        /// Measures what an action would draw by running it against a drawer that only records
        /// bounds, so nothing is actually drawn.
        /// </summary>
        private RectangleF GetBounds(Action<IDrawer> action)
        {
            var bounds = new BoundsGraphics2D();
            action(new ExtensionDrawer(bounds));
            return bounds.GetBounds();
        }

        /// <summary>
        /// Lays out the views from left to right, each with its caption underneath, and returns the
        /// union of their bounds in the drawer's starting frame.
        /// </summary>
        private RectangleF DrawHorizontalViews(IDrawer drawer,IEnumerable<(string, Action<IDrawer>)> views, float span)
        {
            var result = RectangleF.Empty;

            var x = 0f;
            drawer.Save();
            foreach (var t in views)
            {
                // Each view action runs twice: once here to measure its size, and once below to
                // draw it for real.
                var bounds = GetBounds(t.Item2);
                drawer.Save();
                drawer.Translate(x,0);
                t.Item2(drawer);
                // The caption is centred on the view's width and placed 10 below its bottom edge.
                drawer.DrawString(t.Item1, bounds.Width / 2, bounds.Height + 10);
                drawer.Restore();

                // The measured bounds are shifted by the current x so the returned union covers
                // every view where it was actually drawn.
                result = RectangleF.Union(result, new RectangleF(bounds.X + x, bounds.Y, bounds.Width, bounds.Height));
                // With widths 100 and 80 and a span of 30, the second view starts at x 130 and the
                // total width reaches 210.
                x += bounds.Width + span;
            }
            drawer.Restore();
            return result;
        }

        /// <summary>
        /// Elevation views exist only for supplied racking; when the supplier is Others, nothing is
        /// drawn.
        /// </summary>
        public void DrawElevation(IDrawer drawer)
        {
            if (WizardInfo.RackingSupplier == RackingSupplierEnum.Others)
            {
                return;
            }

            drawer.SetAnnotationPrefix(ElevationPrefix);
            // The legend is a shared singleton, so it is cleared first; that way it lists only
            // entries added while these views are drawn.
            Legend.Instance.Clear();
            (string, Action<IDrawer>)[] views =
            {
                ("FRONT VIEW", DrawElevationFront),
                ("SIDE VIEW", DrawElevationSide),
            };
            var bounds = DrawHorizontalViews(drawer, views, 30);
            DrawFrontFloor(drawer, bounds.Width);
            
            // The legend is placed 30 to the right of the combined views, level with their height.
            Legend.Instance.Draw(new DrawerGraphics2D(drawer), bounds.Width + 30, bounds.Height);
        }

        /// <summary>
        /// Draws the front elevation from left to right: floor and ceiling, power box, entry post,
        /// track, rows, exit post. Along the way it collects the festoon cable route as absolute
        /// points, so the route can be drawn in one pass after the transforms are undone.
        /// </summary>
        public override void DrawFront(IDrawer drawer)
        {
            drawer.SetAnnotationPrefix(FrontPrefix);
            Configure();

            var multiPath = new MultipleDrawingPath();

            var festoonWidth = GetWidth();
            // The floor and ceiling run 54 before the layout and 18 after it. For a layout 300
            // wide, they are 372 long.
            var festoonLength = 54 + festoonWidth + 18;
            drawer.Save();
            drawer.Translate(36, 0);
            drawer.Translate(0, 48); // Needed for elevation view
            DrawFrontFloor(drawer, festoonLength);

            DrawFrontCeiling(drawer, festoonLength);

            drawer.Translate(18, 0);
            DrawFrontPowerBoxGen2(drawer);
            drawer.Translate(30, 0);

            DrawFrontCurtainPost(drawer, "ENTRY SENSOR\nRX - INSTALL ON POST");
            // GetAbsolute turns points in the current transformed frame into absolute ones, so the
            // cable path stays valid after the Restore below.
            multiPath.Add(drawer.GetAbsolute(-2, 20));
            multiPath.Add(drawer.GetAbsolute(-5, 20));
            multiPath.Add(drawer.GetAbsolute(-5, RackingHeight));

            TrackProduct.DrawFront(drawer);
            
            drawer.Translate(6, 0);

            if (GetMobileCarriages().Count > 0)
            {
                GetMobileCarriages().First().DrawFrontDimensions(drawer);
            }

            foreach (var row in Rows)
            {
                row.DrawFront(drawer);
                drawer.Translate(row.Rectangle.Width, 0);
            }

            drawer.Translate(18, 0);

            DrawFrontCurtainPost(drawer, "ENTRY SENSOR\nTX - INSTALL ON POST");

            // Fixed festoon saddle positions from the track are added before the mobile saddles,
            // so the cable starts at the fixed end.
            var fixedFestoons = TrackProduct.Products.OfType<FestoonSaddleFixe>().Select(x => x.Vector);
            foreach (var fixedFestoon in fixedFestoons)
            {
                multiPath.Add(fixedFestoon);
            }

            // For each mobile carriage, the path runs through its saddles and ends at its left
            // wire anchor. A new path then starts at its right anchor, so the next carriage's
            // cable continues from that point.
            foreach (var mobileCarriage in GetCarriages().OfType<MobileCarriage>())
            {
                var festoonPoints = TrackProduct.Products.OfType<FestoonSaddleMobile>().Where(x => x.Carriage == mobileCarriage).Select(x => x.Vector);

                foreach (var festoonPointActual in festoonPoints)
                {
                    var v1 = multiPath.Last;
                    var v2 = new PointF((float) festoonPointActual.X, (float) festoonPointActual.Y);
                    // The sag point lies midway in X between the previous point and the saddle,
                    // with a Y 24 lower than the previous point.
                    var v3 = new PointF(v1.X + ((v2.X - v1.X) / 2), v1.Y - 24);

                    // No sag point is added when the current path has only one point, so the first
                    // segment of each path is a straight line.
                    if (multiPath.CurrentPath.Points.Count > 1)
                    {
                        multiPath.Add(v3);
                    }

                    multiPath.Add(v2);
                }

                multiPath.Add(mobileCarriage.WireAnchorLeft);
                multiPath.NewPath();
                multiPath.Add(mobileCarriage.WireAnchorRight);
            }

            // Restoring here undoes the translations above; the multipath points are already
            // absolute, so they are unaffected.
            drawer.Restore();

            // The extra festoon loop is appended to the end of the collected path before all paths
            // are drawn.
            DrawFrontExtraMultipath(drawer, multiPath);

            // Each path is drawn separately as a solid black line of pen size 3, so there is no
            // joining segment between a carriage's left and right anchors.
            foreach (var drawingPath in multiPath.Paths)
            {
                var path = drawingPath.Points.ToArray();
                drawer.Save();
                drawer.SetColor(Color.Black);
                drawer.SetPenSize(3);
                drawer.SetPenStyle(PenStyle.Solid);
                drawer.DrawPath(path.Select(v => new Vector2(v.X, v.Y)).ToArray());
                drawer.Restore();
            }
        }

        public void DrawIsometric(IDrawer drawer)
        {
        }

        /// <summary>
        /// The view model starts from WizardInfo and writes back to it only when the form is
        /// confirmed.
        /// </summary>
        public override bool Edit()
        {
            var form = new UIForm();
            var viewModel = new SafeRAKGen2ViewModel();
            viewModel.Load(WizardInfo);
            form.SetTitle($"{Title} Properties");
            ConfigureUI(form, viewModel, false);

            if (form.Open())
            {
                viewModel.Save(WizardInfo);
                EditWizard();
                return true;
            }

            // EditWizard also runs on cancel, copying WizardInfo onto the model's properties and
            // refreshing the section extra lengths even though nothing was saved.
            EditWizard();
            return false;
        }

        /// <summary>
        /// One form layout serves both uses. In wizard mode it adds quantity, aisle width, racking
        /// width and beam capacity fields; in edit mode it adds the row and bay grids instead. Some
        /// fields appear only when the client checks on MoClientAccess allow them.
        /// </summary>
        private void ConfigureUI(UIForm form, SafeRAKGen2ViewModel viewModel, bool isWizard)
        {
            form.SetSize(FormSize.Width, FormSize.Height);

            // Rail
            form.AddComboBox<Rail.RailTypeEnum>("Rails", viewModel.RailType);
            form.AddCheckBox("Rails", viewModel.NoGrout);
            if (MoClient.MoClientAccess.IsTortatia())
            {
                form.AddCheckBox("Rails", viewModel.SkipValidateSeismicRail);
            }

            // Carriage
            if (isWizard)
            {
                form.AddComboBox<int>(CarriageCategory, viewModel.QuantityOfCarriages);
                form.AddComboBox<int>(CarriageCategory, viewModel.QuantityOfSections);
            }

            form.AddComboBox<double>(CarriageCategory, viewModel.FlueSpacer);
            form.AddCheckBox(CarriageCategory, viewModel.Tandem);
            form.AddCheckBox(CarriageCategory, viewModel.DualAccess);
            
            // Aisle
            if (isWizard)
            {
                form.AddComboBox<int>("Aisle", viewModel.QuantityOfAisles);
                form.AddComboBox<double>("Aisle", viewModel.AisleWidth);
            }

            // Racking Configuration
            form.AddComboBox<RackingSupplierEnum>("Racking Supplier", viewModel.RackingSupplier);
            form.AddComboBox<ConnectorTypeEnum>("Racking Supplier", viewModel.ConnectorType);
            form.AddComboBox<DalmetoFrameType>("Racking Supplier", viewModel.FrameType);
            if (MoClient.MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote("Racking Supplier", viewModel.FrameMaxMinCapacity);
            }
            form.AddComboBox<BeamTypeEnum>("Racking Supplier", viewModel.BeamType);
            form.AddComboBox<BeamSize>("Racking Supplier", viewModel.BeamSize);
            if (MoClient.MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote("Racking Supplier", viewModel.BeamMaxMinCapacity);
            }
            form.AddComboBox<SafetyBarTypeEnum>("Racking Supplier", viewModel.SafetyBarType);
            form.AddComboBox<int>("Racking Supplier", viewModel.SafetyBarQuantity);
            form.AddComboBox<ColorTypeEnum>("Racking Supplier", viewModel.ColorTypeBeams );
            form.AddComboBox<ColorTypeEnum>("Racking Supplier", viewModel.ColorTypeFrames);

            form.AddComboBox<double>("Racking Supplier", viewModel.UprightWidth);
            form.AddComboBox<double>("Racking Supplier", viewModel.BeamHeight);
            form.AddComboBox<double>(RackingCategory, viewModel.RackingDepth);

            if (isWizard)
            {
                form.AddComboBox<double>(RackingCategory, viewModel.RackingWidth);
                form.AddNote(RackingCategory, viewModel.BeamCapacity);
            }
            form.AddComboBox<double>(RackingCategory, viewModel.RackingHeight);
            form.AddComboBox<int>(RackingCategory, viewModel.PalletsPerBay);
            if (MoClient.MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote(RackingCategory, viewModel.FrameCapacity);
                form.AddNote(RackingCategory, viewModel.RackingLoadCapacityReference);
            }
            form.AddNote(RackingCategory, viewModel.WarningFrameBeam);
            form.AddNote(RackingCategory, viewModel.WarningRacking);

            // The row and bay grids edit the live Rows and Sections lists, so they are shown only
            // when editing an existing layout and not in the wizard, which rebuilds both lists.
            if (!isWizard)
            {
                EditAddRows(form);
            }

            if (!isWizard)
            {
                EditAddBays(form, viewModel);
            }

            // Electrical
            form.AddCheckBox(ElectricalCategory, viewModel.LaserAlignment);
            form.AddCheckBox(ElectricalCategory, viewModel.IndustrialPLC);
            form.AddCheckBox(ElectricalCategory, viewModel.InAisleEStop);
            form.AddCheckBox(ElectricalCategory, viewModel.IlluminatedEStops);
            form.AddCheckBox(ElectricalCategory, viewModel.SecurityPerimeter);
            form.AddCheckBox(ElectricalCategory, viewModel.AlarmInterface);
            form.AddComboBox(ElectricalCategory, viewModel.CurtainPostsCount);

            form.AddComboBox("Options", viewModel.CeilingHeight);
            form.AddCheckBox("Options", viewModel.ShowRackingNotIncluded);
            form.AddCheckBox("Remote Monitoring", viewModel.WebBasedApp);
            form.AddNote("Remote Monitoring", "Refer to TDS M01.158.126 for more details");


        }

        /// <summary>
        /// Before the bay grid is built, every existing section gets its extra length and its width
        /// choices. New bays start at 72" and are wired up through the callback. A supplier value
        /// other than Others or Tortatia adds no bay grid.
        /// </summary>
        private void EditAddBays(UIForm form, SafeRAKGen2ViewModel viewModel)
        {
            // The extra length comes from the saved WizardInfo, not from the view model, so it
            // reflects the supplier and connector settings from before this form opened.
            Sections.ForEach(x => x.ExtraLengthCC = GetExtraLength(WizardInfo));
            Sections.ForEach(x => x.SetRackingWidthChoices(viewModel.GetChoicesRackingWidth));

            switch (viewModel.RackingSupplier.Value)
            {
                case RackingSupplierEnum.Others:
                    form.AddGridView(new BindingList<Section>(Sections), "", "Bays", "Bays", new[]{
                        new FieldUIItem("Length", "", "Racking Width"),
                    }, new[] {
                        new Choice(Section.Create(72), "72\""),
                    }, (Section item) =>
                    {
                        // A bay added in the grid is a new Section that has no width choices yet,
                        // so it gets them here.
                        item.SetRackingWidthChoices(viewModel.GetChoicesRackingWidth);
                    });

                    break;
                case RackingSupplierEnum.Tortatia:

                    // Beam capacity is only wired into bays when the racking supplier is Tortatia.
                    // Other suppliers get no capacity column.
                    Sections.ForEach(x => x.SetBeamCapacity(viewModel.GetBeamCapacity));
                    var fields = new List<FieldUIItem>()
                    {
                        new FieldUIItem("Length", "", "Racking Width")
                    };
                    if (MoClient.MoClientAccess.ShowDalmetoCapacity())
                    {
                        fields.Add(new FieldUIItem("Capacity", "", "Beam Capacity"));
                    }
                    form.AddGridView(new BindingList<Section>(Sections), "", "Bays", "Bays", fields.ToArray(), new[] { new Choice(Section.Create(72), "72\"") },
                        (Section item) =>
                        {
                            item.SetRackingWidthChoices(viewModel.GetChoicesRackingWidth);
                        });
                    break;

            }

        }

        /// <summary>
        /// New rows from the grid are either a mobile carriage bound to this layout or an aisle.
        /// </summary>
        private void EditAddRows(UIForm form)
        {
            form.AddGridView(new BindingList<Row>(Rows), "", "Rows", "Rows", new[] {
                    new FieldUIItem("Description", "", "Description"),
                }, new[] {

                    new Choice(new MobileCarriage(this), CarriageCategory),
                    new Choice(new Aisle(), "Aisle"),
                });
        }

        
        public List<Aisle> GetAisles()
        {
            return Rows.OfType<Aisle>().Select(row => row).ToList();
        }

        /// <summary>
        /// Adds up each section's Length only, without the extra length in FullLength;
        /// CalculateLEDGuard uses this total to size its parts.
        /// </summary>
        public double GetCarriageLength()
        {
            return Sections.Sum(section => section.Length);
        }

        public List<Carriage> GetCarriages()
        {
            return Rows.OfType<Carriage>().Select(row => row).ToList();
        }


        public static List<Choice> GetChoicesAisleWidth()
        {
            // 6" steps from 60 to 504. For Tortatia, 122 is added and the list is resorted so it
            // sits in order.
            List<Choice> choices = Choice.CreateDimensions(5 * 12, 42 * 12, 6 * 1); //60 to 504

            if (!MoClient.MoClientAccess.IsTortatia())
            {
                return choices;
            }
            // 122 does not lie on the 6" grid that starts at 60, so after the sort it sits between
            // 120 and 126.
            choices.Add(Choice.CreateDimension(122));
            choices = choices.OrderBy(x => x.Value).ToList();

            return choices;
        }

        /// <summary>
        /// Widths go from 30 to 220 when IsISC is set, and from 30 to 60 otherwise, in steps of 1.
        /// </summary>
        public static List<Choice> GetChoicesCarriageWidth()
        {
            return Choice.CreateDimensions(30, MoDrawClient.Instance.IsISC ? 220 : 5 * 12, 1);
        }

        public static List<Choice> GetChoicesFlueSpacer()
        {
            var choices = new List<Choice>
            {
                new Choice(0d, Measure.FormatInches(0) + " (Cantilever Only)")
            };

            // A 0 flue spacer (cantilever only) always comes first. The range goes up to 18 for
            // Tortatia and up to 12 otherwise.
            choices.AddRange(MoClient.MoClientAccess.IsTortatia() ? Choice.CreateDimensions(6, 18, 1) : Choice.CreateDimensions(6, 12, 1));
            return choices;
        }

        public static List<Choice> GetChoicesQuantityOfSections()
        {
            if (MoDrawClient.Instance.IsISC)
            {
                return Choice.CreateIntegers(1, 20);
            }
            else
            {
                return Choice.CreateIntegers(1, 11);
            }
        }

        public static List<Choice> GetChoicesRackingDepth()
        {
            return MoDrawClient.Instance.IsISC ? Choice.CreateDimensions(30, 220, 1) : Choice.CreateDimensions(3 * 12, 5 * 12, 1);
        }

        public static List<Choice> GetChoicesRackingHeight()
        {
            return MoDrawClient.Instance.IsISC ? Choice.CreateDimensions(76, 35 * 12, 1) : Choice.CreateDimensions(76, 20 * 12, 1);
        }

        public static List<Choice> GetChoicesRackingWidth()
        {
            return MoDrawClient.Instance.IsISC ? Choice.CreateDimensions(36, 144 + 61, 1) : Choice.CreateDimensions(36, 140 + 8, 1);
        }

        /// <summary>
        /// Aisle and carriage commands appear only while at least one row of that kind is selected.
        /// Properties is always added last.
        /// </summary>
        public override List<Command> GetCommands()
        {
            var commands = new List<Command>();

            var aisles = GetSelectedAisles();
            if (aisles.Count > 0)
            {
                commands.Add(new Command("Aisle Properties ...", EditAisles));
            }

            var mobileCarriages = GetSelectedCarriages();
            if (mobileCarriages.Count > 0)
            {
                commands.Add(new Command("Carriage Properties ...", EditCarriages));
            }

            // A command titled "-" with an empty action serves as the separator before Properties.
            commands.Add(new Command("-", () =>
            {
            }));

            commands.Add(new Command("Properties ...", EditSafeRAK));

            return commands;
        }

        public static List<Choice> GetCurtainPostsChoices()
        {
            return new List<Choice>(6)
            {
                new Choice(-1, "Default"),
                new Choice(0, "0"),
                new Choice(1, "1"),
                new Choice(2, "2"),
                new Choice(3, "3"),
                new Choice(4, "4"),
            };
        }

        /// <summary>
        /// An explicit count from 0 to 4 is used as is; -1 turns into 4 posts with dual access and
        /// 2 without.
        /// </summary>
        public int GetCurtainPostsCount()
        {
            var result = CurtainPostsCount;
            if (result == -1)
            {
                result = DualAccess ? 4 : 2;
            }

            return result;
        }

        public List<MobileCarriage> GetMobileCarriages()
        {
            return Rows.OfType<MobileCarriage>().Select(row => row).ToList();
        }

        public int GetMotorCount()
        {
            return GetCarriages().Sum(carriage => carriage.GetMotorCount());
        }

        /// <summary>
        /// Each load records the distance from the previous rail rather than an absolute position.
        /// Rails at 0, 99 and 198 give 0, 99 and 99.
        /// </summary>
        public List<RailLoad> GetRailLoads()
        {
            var railLoads = new List<RailLoad>();
            float previousPosition = 0;
            foreach (var rail in Rails)
            {
                var railLoad = new RailLoad()
                {
                    Position = GenericService.Fix((float)rail.GetPosition() - previousPosition)
                };

                railLoads.Add(railLoad);
                previousPosition = (float)rail.GetPosition();
            }

            return railLoads;
        }

        /// <summary>
        /// Total racking weight over all mobile carriages, adding frames and beams for each.
        /// </summary>
        public double GetShelvingWeight()
        {
            double result = 0;
            var mobileCarriages = GetMobileCarriages();
            foreach (var mobileCarriage in mobileCarriages)
            {
                result += GetFramesWeight(mobileCarriage);
                result += GetBeamsWeight(mobileCarriage);
            }
            return result;
        }

        public double GetTotalAisleWidth()
        {
            return GetAisles().Sum(aisle => aisle.Rectangle.Width);
        }

        /// <summary>
        /// Tandem carriages count their sections twice. Two carriages of 3 sections, one of them
        /// tandem, give 3 + 6 = 9.
        /// </summary>
        public int GetTotalSections()
        {
            var result = 0;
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
        /// The selection is copied into a list first because Rows changes inside the loop. Selected
        /// rows move one place left in list order, clamped at index 0, so [A, B*, C*] becomes [B,
        /// A, C] and then [B, C, A].
        /// </summary>
        public void MoveLeft()
        {
            var selectedRow = Rows.Where(row => row.Selected).ToList();
            foreach (var row in selectedRow)
            {
                var index = Rows.IndexOf(row);
                Rows.Remove(row);
                var newIndex = Math.Max(0, index - 1);
                Rows.Insert(newIndex, row);
            }
        }

        /// <summary>
        /// Selected rows are handled from the rightmost one, so neighbouring selected rows keep
        /// their order. After Remove, Rows.Count is the end of the list. [A*, B*, C] becomes [A, C,
        /// B] and then [C, A, B].
        /// </summary>
        public void MoveRight()
        {
            var selectedRow = Rows.Where(row => row.Selected).Reverse().ToList();
            foreach (var row in selectedRow)
            {
                var index = Rows.IndexOf(row);
                Rows.Remove(row);
                var newIndex = Math.Min(Rows.Count, 1 + index);
                Rows.Insert(newIndex, row);
            }
        }

        /// <summary>
        /// ToList takes a snapshot of the selection so that removing rows does not change the
        /// sequence being looped over.
        /// </summary>
        public void RemoveRows()
        {
            var selectedRow = Rows.Where(row => row.Selected).ToList();
            foreach (var row in selectedRow)
            {
                Rows.Remove(row);
            }
        }

        public override void Render(IDrawer3D drawer)
        {
            Configure();
            drawer.Save();
            RenderRails(drawer);
            RenderRows(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Hit-tests the rows as vertical strips placed left to right from the layout's X, each as
        /// wide as its row and as tall as the layout. The base selection is still applied at the
        /// end.
        /// </summary>
        public override bool Select(double x, double y)
        {
            var r = new Rectangle(Rectangle.X, Rectangle.Y, 0, Rectangle.Height);
            foreach (Row row in Rows)
            {
                r.Width = row.Rectangle.Width;
                if (r.Contains(x, y))
                {
                    row.Selected = true;
                }
                else
                {
                    // With Control held, rows outside the click keep their selection, which allows
                    // multiple selection; otherwise only the row that was hit stays selected.
                    if (System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control)
                    {
                        row.Selected = false;
                    }
                }
                r.X += row.Rectangle.Width;
            }
            return base.Select(x, y);
        }

        /// <summary>
        /// Configure runs first so that rows, sections and carriage widths reflect the current
        /// settings. Checks cover height-to-depth ratio, motor section length, carriage length,
        /// bays per carriage, festoon clearance and seismic rails.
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

            foreach (var carriage in GetCarriages())
            {
                // Ratio of racking height to carriage width. For a height of 240 and a width of
                // 48, the ratio is 5, which is above 4 and gives a warning.
                var heightDepthRatio = RackingHeight / carriage.Rectangle.Width;
                if (heightDepthRatio > 4)
                {
                    validation.AddWarning("SAFERAK®: the height/depth ratio of some carriages requires engineering analysis. Please contact Tortatia.");
                }

                foreach (var section in carriage.Sections)
                {
                    if (section.HasMotor && section.Length < 6 * 12)
                    {
                        validation.AddError("SAFERAK: Sections with a motor cannot be less than 72\"");
                    }
                }

                if (carriage.GetLength() > 100 * 12)
                {
                    validation.AddError("SAFERAK: Carriages cannot be longer than 100'");
                }

                if (carriage.Sections.Count > 8)
                {
                    validation.AddError("SAFERAK®: There cannot be more than 8 bays per carriage.");
                }
            }

            // The festoon needs at least 36 above DimF. With the default 120 ceiling and 108
            // racking, only 4.8125 is left, so this error appears.
            if ((CeilingHeight - DimF()) < 36)
            {
                validation.AddError("SAFERAK: The ceiling may be too low to install the festoon assembly. Contact Tortatia engineering department for feasibility review.");
            }

            // A true result means seismic rails are required but not chosen, and the check has not
            // been skipped.
            if (ValidateSeismicRails())
            {
                validation.AddError("Due to the ratio of height/width for some carriages, this system requires seismic rails.");
            }
        }

        /// <summary>
        /// Only the Seismic rail type counts; Embedded or any other value returns false.
        /// </summary>
        private bool HasSeismicRails()
        {
            switch (RailType)
            {
                case Rail.RailTypeEnum.Embedded:
                    return false;
                case Rail.RailTypeEnum.Seismic:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The checks run from cheapest to most costly: with seismic rails already selected,
        /// NeedSeismicRails is never called, and neither is ExtensionSystem.
        /// </summary>
        private bool ValidateSeismicRails()
        {
            if (HasSeismicRails())
            {
                return false;
            }

            if (!NeedSeismicRails())
            {
                return false;
            }

            if (WizardInfo.SkipValidateSeismicRail)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The width includes the flue spacer and the tandem width when the carriage is tandem. A
        /// height of 144 on a 36 carriage gives 4; with a flue of 6 and a tandem width of 36, the
        /// width is 78 and the ratio about 1.85.
        /// </summary>
        private double GetCarriageRatio(MobileCarriage carriage)
        {
            var height = WizardInfo.RackingHeight;

            double width = carriage.CarriageWidth2 + (carriage.Tandem2 ? carriage.FlueSpacer2 + carriage.TandemWidth2 : 0);
            return height / width;
        }

        /// <summary>
        /// With no mobile carriages, DefaultIfEmpty gives 0, so the ratio alone never asks for
        /// seismic rails.
        /// </summary>
        private double GetHighestCarriageRatio()
        {
            return GetMobileCarriages().Select(GetCarriageRatio).DefaultIfEmpty(0).Max();
        }

        private bool NeedSeismicRails()
        {
            // A seismic zone of 3 or higher requires seismic rails whatever the carriage
            // proportions are. ExtensionSystem must be assigned before this point.
            if (ExtensionSystem.SeismicZone.Value >= 3)
            {
                return true;
            }

            return GetHighestCarriageRatio() > 4;
        }

        /// <summary>
        /// The view model is not loaded from WizardInfo here, unlike in Edit, so the wizard opens
        /// with the view model's own values. On cancel nothing changes.
        /// </summary>
        public override bool Wizard()
        {
            var form = new UIForm();
            var viewModel = new SafeRAKGen2ViewModel();
            form.SetTitle($"{Title} Wizard");
            ConfigureUI(form, viewModel, true);

            if (!form.Open())
            {
                return false;
            }
            viewModel.Save(WizardInfo);
            BuildWizard();
            return true;
        }
        
        protected static void CalculateSmartBox(Quote quote)
        {
            quote.AddProduct(1, "EUP-B.001");
            quote.AddProduct(1, "SR32.UP-B.002");
        }

       

        /// <summary>
        /// Copies the wizard settings onto the model and then rebuilds the sections and rows from
        /// nothing, replacing any existing layout.
        /// </summary>
        public void BuildWizard()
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
            InAisleEStop = WizardInfo.InAisleEStop;
            SecurityPerimeter = WizardInfo.SecurityPerimeter;
            LadderSecurityKeyswitch = WizardInfo.LadderSecurityKeyswitch;
            AlarmInterface = WizardInfo.AlarmInterface;
            IndustrialRuggedRemoteControl = WizardInfo.IndustrialRuggedRemoteControl;
            IlluminatedEStops = WizardInfo.IlluminatedEStops;

            // Every section gets the same length, the wizard's racking width, along with the
            // current extra length.
            Sections.Clear();
            for (var i = 0; i < WizardInfo.QuantityOfSections; i++)
            {
                var section = new Section
                {
                    Length = WizardInfo.RackingWidth,
                    ExtraLengthCC = GetExtraLength(WizardInfo)

                };
                Sections.Add(section);
            }

            // All carriages are added first and all aisles after them, so 2 carriages and 1 aisle
            // give C, C, A rather than the C, A, C of CreateDefault.
            Rows.Clear();
            for (var i = 0; i < WizardInfo.QuantityOfCarriages; i++)
            {
                AddCarriage();
            }

            for (var i = 0; i < WizardInfo.QuantityOfAisles; i++)
            {
                AddAisle();
            }
        }

        /// <summary>
        /// Copies the same settings as BuildWizard but keeps the existing rows and sections,
        /// refreshing only each section's extra length.
        /// </summary>
        protected void EditWizard()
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
            InAisleEStop = WizardInfo.InAisleEStop;
            SecurityPerimeter = WizardInfo.SecurityPerimeter;
            LadderSecurityKeyswitch = WizardInfo.LadderSecurityKeyswitch;
            AlarmInterface = WizardInfo.AlarmInterface;
            IndustrialRuggedRemoteControl = WizardInfo.IndustrialRuggedRemoteControl;
            IlluminatedEStops = WizardInfo.IlluminatedEStops;
            Sections.ForEach(x => x.ExtraLengthCC = GetExtraLength(WizardInfo));
        }

        public static double GetExtraLength(WizardInfo wizardInfo)
        {
            double result = 0;
            // Extra length added per bay: the upright width for other suppliers. For Tortatia it is
            // the frame depth + 0.25 with Redirack connectors, 3.375 with teardrop connectors, and
            // 0 for any other connector.
            switch (wizardInfo.RackingSupplier)
            {
                case RackingSupplierEnum.Others:
                    result = wizardInfo.UprightWidth;
                    break;
                case RackingSupplierEnum.Tortatia:
                    switch (wizardInfo.ConnectorType)
                    {
                        case ConnectorTypeEnum.Redirack:
                            result = wizardInfo.FrameType.Depth + 0.25;
                            break;
                        case ConnectorTypeEnum.Teardrop:
                            result = 3.375;
                            break;
                    }

                    break;
            }

            // With the Tortatia supplier and a Redirack frame 3 deep, the result is 3.25. Any
            // supplier or connector not listed above returns 0.
            return result;
        }

        /// <summary>
        /// The alarm product is always added inside the option block; the AlarmInterface flag only
        /// sets whether the option counts as included.
        /// </summary>
        protected void CalculateAlarm(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptAlarmInterface);
            quote.SetIncluded(AlarmInterface);
            quote.AddProduct(1, "EALARMINT");
            quote.EndOption();
        }

        /// <summary>
        /// Each carriage needs two of this product per trolley, so carriages with 3 and 4 trolleys
        /// give 6 + 8 = 14.
        /// </summary>
        protected void CalculateAttach(Quote quote)
        {
            quote.Paint("", () =>
            {
                foreach (var carriage in GetCarriages())
                {
                    quote.AddProduct(2 * carriage.Trolleys.Count, "SR32.125.001");
                }
            });
        }

        /// <summary>
        /// One sensor pair per access side: 2 with dual access and 1 otherwise. The posts use the
        /// resolved count from GetCurtainPostsCount.
        /// </summary>
        protected void CalculateCurtain(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptCurtain);
            quote.SetIncluded(true);
            var count = DualAccess ? 2 : 1;
            quote.AddProduct(count, "SR32.CAT4.SIK.TX");
            quote.AddProduct(count, "SR32.CAT4.SIK.RX");
            quote.Paint("", () =>
            {
                quote.AddProduct(GetCurtainPostsCount(), "SR32.330.003");
            });
            quote.EndOption();
        }

        /// <summary>
        /// The quantity is at least 1, so a license count of 0 still adds one line while the option
        /// is marked not included.
        /// </summary>
        protected void CalculateEPulse(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptEPulseSoftware);
            quote.SetIncluded(EPulseLicenseCount > 0);
            var cdt = Math.Max(1, EPulseLicenseCount);
            quote.AddProduct(cdt, "EPULSE20");
            quote.EndOption();
        }

        protected void CalculateEPulseMobile(Quote quote)
        {
            if (!EPulseMobile)
            {
                return;
            }
            quote.AddProduct(1, "EPULSE.MOBILE");
        }

        /// <summary>
        /// The quote state is saved and restored around this method because it switches categories
        /// midway, so the caller's category stays as it was.
        /// </summary>
        protected void CalculateExtra(Quote quote)
        {
            quote.Save();
            // Extra
            var mobileCarriageCount = GetCarriages().Count;
            quote.SetCategory(ElectricalCategory);
            quote.AddProduct(mobileCarriageCount, "D38.205.002");
            quote.AddProduct(mobileCarriageCount, "D38.205.004");
            quote.AddProduct(2, "D34.011.030");
            quote.SetCategory(OtherCategory);
            quote.AddProduct(500, "D37.510.603");
            quote.AddProduct(250, "D37.513.001");
            quote.SetCategory(ElectricalCategory);

            quote.Paint("", () =>
            {
                if (DualAccess)
                {
                    quote.AddProduct(1, "SR32.JNCTN1.SBOX.04");
                    quote.AddProduct(1, "SR32.JNCTN1.FBOX.03");
                }
                else
                {
                    quote.AddProduct(1, "SR32.JNCTN1.SBOX.05");
                    quote.AddProduct(1, "SR32.JNCTN1.FBOX.02");
                }

                quote.AddProduct(1, "SR32.JNCTN1.MSTRA.01");
                // The first and last carriages are covered by the lines on either side, so this
                // part covers only the ones in between; 3 carriages give 1, and 1 or 2 carriages
                // give 0.
                quote.AddProduct(Math.Max(0, mobileCarriageCount - 2), "SR32.JNCTN1.SECA.01");
                quote.AddProduct(1, "SR32.JNCTN1.ENDA.01");
            });

            // This counts mobile carriages only, while mobileCarriageCount above counts every
            // carriage row. There is one sensor between each neighbouring pair, so 4 mobile
            // carriages give 3.
            var mobileCarriages = GetMobileCarriages().Count;

            if (mobileCarriages > 1)
            {
                quote.AddProduct(mobileCarriages - 1, "SR32.DIS.SENSOR.REF");
            }
            quote.Restore();
        }

        protected void CalculateFees(Quote quote)
        {
            quote.AddProduct(10, "TECH.000");
        }

        protected void CalculateLasertAlignment(Quote quote)
        {
            if (LaserAlignment)
            {
                quote.AddProduct(1, "SR32.LASER.001");
                quote.AddProduct(1, "SR32.LASER.003");
            }
        }

        /// <summary>
        /// Kit size is based on total section length: up to 360 (30') uses quantity 1, and anything
        /// longer uses 2. One set is added for each carriage and one more for the unit. Dividing r
        /// by 12 turns inches into feet for the product pattern.
        /// </summary>
        protected void CalculateLEDGuard(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptLedGuardSafety);
            quote.SetIncluded(LEDGuard);

            var r = GetCarriageLength();
            var quantity = r <= 30 * 12 ? 1 : 2;
            foreach (var mobileCarriage in GetCarriages())
            {
                // Support
                quote.AddProduct(2 * quantity, "ELSLGCKIT");
                quote.AddProduct(2, "ELSLGS{0:000.000}", r / 12);
            }
            // LGA unit
            quote.AddProduct(2 * quantity, "ELSLGCKIT");
            quote.AddProduct(2, "ELSLGS{0:000.000}", r / 12);
            quote.AddProduct(1, "ELS.LGA.VIDCAP.CABLE");
            quote.EndOption();
        }

        /// <summary>
        /// Each carriage gets 4 plaques per section boundary, counting the shared sections plus
        /// one; 3 sections give 4 * 4 = 16 per carriage.
        /// </summary>
        protected void CalculatePlaqueAncrage(Quote quote)
        {
            quote.Paint("", () =>
            {
                var count = Sections.Count;
                foreach (var mobileCarriage in GetCarriages())
                {
                    var c1 = 4 * (count + 1);
                    quote.AddProduct(c1, "SR32.307.XXX");
                }
            });
        }

        protected void CalculateRails(Quote quote)
        {
            foreach (var rail in Rails)
            {
                rail.Calculate(quote);
            }
        }

        /// <summary>
        /// The ratchet option is always included with a single unit.
        /// </summary>
        protected static void CalculateRatchet(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptRatchet);
            quote.SetIncluded(true);
            quote.AddProduct(1, "SR32.126.001");
            quote.EndOption();
        }

        protected void CalculateSecurityPerimeter(Quote quote)
        {
            if (!SecurityPerimeter)
            {
                return;
            }
            quote.AddProductUnique("???");
        }

        /// <summary>
        /// Only the first mobile carriage in row order becomes master, and the last one also gets
        /// Last set. A single carriage is both. Last is set here but never cleared on the others.
        /// </summary>
        protected void ConfigureMaster()
        {
            var isMaster = true;
            var mobileCarriages = GetMobileCarriages();
            foreach (var mobileCarriage in mobileCarriages)
            {
                mobileCarriage.Master = isMaster;
                isMaster = false;
            }
            var lastCarriage = mobileCarriages.LastOrDefault();
            if (lastCarriage != null)
            {
                lastCarriage.Last = true;
            }
        }

        /// <summary>
        /// One rail at 0 and one at each running total of section FullLength, so there are always
        /// Sections.Count + 1 rails, each as wide as the layout. Sections of 99 and 99 give rails
        /// at 0, 99 and 198.
        /// </summary>
        protected void ConfigureRails()
        {
            double length = 0;
            Rails.Clear();
            Rails.Add(Rail.Create(RailType, Rectangle.Width, 0));
            foreach (var section in Sections)
            {
                length += section.FullLength;
                Rails.Add(Rail.Create(RailType, Rectangle.Width, length));
            }
        }

        /// <summary>
        /// Every row gets the layout's racking height and pallets per bay before it configures
        /// itself. The layout width is the sum of the row widths, and the layout height is the
        /// tallest row.
        /// </summary>
        protected void ConfigureRows()
        {
            // Mobile carriages are linked back to this layout before they configure, since the
            // configure call below runs only after this link is made.
            foreach (var item in GetMobileCarriages())
            {
                item.SetSafeRAKGen2(this);
            }

            double width = 0;
            Rectangle.Height = 0;
            foreach (var row in Rows)
            {
                row.RackingHeight = RackingHeight;
                row.PalletsPerBay = PalletsPerBay;
                // The row's height is reset before it configures, so the height it was stretched
                // to in the last pass does not feed into this pass's maximum unless the row sets
                // it again.
                row.Rectangle.Height = 0;
                row.Configure();
                width += row.Rectangle.Width;
                Rectangle.Height = Math.Max(Rectangle.Height, row.Rectangle.Height);
            }
            // A second pass is needed because the shared height is known only after every row has
            // configured; each row is then stretched to it.
            foreach (var row in Rows)
            {
                row.Rectangle.Height = Rectangle.Height;
            }
            Rectangle.Width = width;
        }

        /// <summary>
        /// Overall width is dimensioned 40 below the layout and each row's width 20 below it, with
        /// each row's dimension named by its index. Height is dimensioned 20 to the left.
        /// </summary>
        protected void DrawDimensions(IDrawer drawer)
        {
            drawer.DrawDimensionHorizontal("Width", 0, Rectangle.Height, Rectangle.Width, 40);
            drawer.DrawDimensionVertical("Height", 0, 0, Rectangle.Height, -20);
            double x = 0;
            foreach (var row in Rows)
            {
                var name = $"Row:{Rows.IndexOf(row)}:Width";
                drawer.DrawDimensionHorizontal(name, x, Rectangle.Height, row.Rectangle.Width, 20);
                x += row.Rectangle.Width;
            }
        }

        /// <summary>
        /// The ceiling is drawn at CeilingHeight in the current frame and spans the same length as
        /// the floor.
        /// </summary>
        protected void DrawFrontCeiling(IDrawer drawer,double festoonLength)
        {
            var ceiling = new Ceiling
            {
                Width = festoonLength
            };

            drawer.Save();
            drawer.Translate(0, CeilingHeight);
            ceiling.DrawFront(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// The comment leader starts at the post's base and points 24 across and 48 down in drawer
        /// units.
        /// </summary>
        protected static void DrawFrontCurtainPost(IDrawer drawer, string comment)
        {
            var curtainPost = new CurtainPost();
            drawer.Save();
            curtainPost.DrawFront(drawer);
            drawer.DrawComment(0, 0, 24, -48, comment);
            drawer.Restore();
        }

        protected static void DrawFrontFloor(IDrawer drawer, double festoonLength)
        {
            var floor = new Floor() { Width = festoonLength };
            floor.DrawFront(drawer);
        }

        protected static void DrawFrontPowerBox(IDrawer drawer)
        {
            var powerBox = new PowerBox();
            drawer.Save();
            drawer.Translate(0, 3 * 12);
            powerBox.DrawFront(drawer);
            drawer.Restore();
            drawer.DrawComment(0, 3 * 12, -24, -48, "POWER BOX");
        }

        protected void DrawRails(IDrawer drawer)
        {
            foreach (var rail in Rails)
            {
                rail.Draw(drawer);
            }
        }

        protected void DrawRows(IDrawer drawer)
        {
            drawer.Save();
            foreach (var row in Rows)
            {
                row.Draw(drawer);
                drawer.Translate(row.Rectangle.Width, 0);
            }
            drawer.Restore();
        }

        /// <summary>
        /// Shown only when the flag is on and the racking comes from another supplier; the text is
        /// translucent red, centred on the layout.
        /// </summary>
        protected void DrawWarning(IDrawer drawer)
        {
            if (!ShowRackingNotIncluded)
            {
                return;
            }

            if (WizardInfo.RackingSupplier == RackingSupplierEnum.Others)
            {
                drawer.SetFont("Arial", 32, Color.FromArgb(100, Color.Red));
                drawer.DrawString("Racking not Included", Rectangle.Width / 2, Rectangle.Height / 2);
            }
        }

        /// <summary>
        /// Draw has already translated to Rectangle.X and Rectangle.Y, so the zone is drawn
        /// relative to them, starting 30 above the layout.
        /// </summary>
        protected void DrawZone(IDrawer drawer)
        {
            var zone = Zone;
            drawer.Save();
            drawer.SetPenStyle(PenStyle.Dash);
            drawer.DrawRectangle(zone.X - Rectangle.X, zone.Y - Rectangle.Y, zone.Width, zone.Height);
            drawer.Restore();
        }

        /// <summary>
        /// Edits only the first selected row in list order, whatever its type, then refreshes the
        /// app; EditCarriages below works the same way.
        /// </summary>
        protected void EditAisles()
        {
            foreach (var row in Rows)
            {
                if (row.Selected)
                {
                    row.Edit();
                    MoDrawApp.Update();
                    break;
                }
            }
        }

        protected void EditCarriages()
        {
            foreach (var row in Rows)
            {
                if (row.Selected)
                {
                    row.Edit();
                    MoDrawApp.Update();
                    break;
                }
            }
        }

        protected void EditSafeRAK()
        {
            Edit();
            MoDrawApp.Update();
        }

        /// <summary>
        /// Each section needs 2 beams per pallet level, doubled for tandem. With a length of 96 and
        /// 5 pallets, 10 beams at about 36.17 each give about 361.67.
        /// </summary>
        protected double GetBeamsWeight(MobileCarriage mobileCarriage)
        {
            double result = 0;
            foreach (var section in mobileCarriage.Sections)
            {
                var quantity = (mobileCarriage.Tandem2.Value ? 2 : 1) * 2 * PalletsPerBay;
                var beamWeight = quantity * GetBeamWeight(section.Length);
                result += beamWeight;
            }

            return result;
        }

        /// <summary>
        /// Linear weight per beam: 0.347222 * 96 + 2.833333 ≈ 36.17 for a 96 beam.
        /// </summary>
        protected static double GetBeamWeight(double length)
        {
            return 0.347222 * length + 2.833333;
        }

        /// <summary>
        /// There is one frame per section boundary, doubled for tandem, and the per-frame weight
        /// comes from the racking height. 3 tandem sections at a height of 108 give 8 frames of
        /// about 85.90, about 687.24 in all.
        /// </summary>
        protected double GetFramesWeight(MobileCarriage mobileCarriage)
        {
            var quantity = mobileCarriage.Sections.Count + 1;
            double p1 = mobileCarriage.CarriageWidth2.Value;
            double p2 = RackingHeight;
            if (mobileCarriage.Tandem2.Value)
            {
                quantity *= 2;
            }

            return quantity * GetFrameWeight(p1, p2);
        }

        protected static double GetFrameWeight(double width, double height)
        {
            return 0.782066 * height + 1.441805;
        }

        protected List<Row> GetSelectedAisles()
        {
            return Rows.Where(row => row.Selected && row is Aisle).ToList();
        }

        protected List<Row> GetSelectedCarriages()
        {
            return Rows.Where(row => row.Selected && row is Carriage).ToList();
        }

        /// <summary>
        /// Draws one thin bar at 0 and one after each section's FullLength, matching the rail
        /// positions from ConfigureRails.
        /// </summary>
        protected void RenderRails(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetColor(Color.Black);
            foreach (var section in Sections)
            {
                drawer.DrawCube(0, -0.2f, 0, Rectangle.Width, 0.4f, 0.2f);
                drawer.Translate(0, section.FullLength, 0);
            }
            drawer.DrawCube(0, -0.2f, 0, Rectangle.Width, 0.4f, 0.2f);
            drawer.Restore();
        }

        /// <summary>
        /// Rows are placed side by side along X, each shifted by the widths of the rows before it,
        /// as in the 2D layout.
        /// </summary>
        protected void RenderRows(IDrawer3D drawer)
        {
            drawer.Save();
            foreach (var row in Rows)
            {
                row.Render(drawer);
                drawer.Translate(row.Rectangle.Width, 0, 0);
            }
            drawer.Restore();
        }

        public List<MobileCarriage> GetMobileCarriagesGen2()
        {
            return Rows.OfType<MobileCarriage>().Select(row => row).ToList();
        }

        /// <summary>
        /// Adds a festoon loop from the end of the collected path to a fixed start point past the
        /// layout, with five mobile saddles and up-and-down sags between them.
        /// </summary>
        private void DrawFrontExtraMultipath(IDrawer drawer,MultipleDrawingPath multiPath)
        {
            var festoonWidth = GetWidth();
            var festoonLength = 54 + festoonWidth + 18;

            
            Vector2 mobileSectionVectorStart = new Vector2(festoonLength + 22 + 16, 70);

            // The horizontal run is split with 5% at each end and the rest in five equal steps. A
            // run of 200 gives ends of 10 and steps of 36.
            var angleTotal = mobileSectionVectorStart.X - multiPath.Last.X;
            var angleEnd = angleTotal * .05;
            var angleDistance = (angleTotal - (angleEnd * 2)) / 5;

            // The first saddle sits one end margin plus half a step to the right, 34.75 above the
            // path's last point in Y.
            multiPath.Add(new Vector2(multiPath.Last.X + angleEnd + (angleDistance / 2), multiPath.Last.Y + 34.75d));


            // Each pass draws a saddle 2.85 above the current point, then adds a point half a step
            // across and 24 lower and another half a step across and back up 24. This leaves the
            // path at the next saddle's position, where the fifth saddle is drawn after the loop.
            for (var i = 0; i < 4; i++)
            {
                drawer.Save();
                var festoonSaddleMobile = new FestoonSaddleMobile();

                drawer.Translate(multiPath.Last.X, multiPath.Last.Y + 2.85d);
                festoonSaddleMobile.DrawFront(drawer);

                multiPath.Add(new Vector2(multiPath.Last.X + angleDistance / 2, multiPath.Last.Y - 24d));
                multiPath.Add(new Vector2(multiPath.Last.X + angleDistance / 2, multiPath.Last.Y + 24d));
                drawer.Restore();
            }

            drawer.Save();
            var festoonSaddleMobileLast = new FestoonSaddleMobile();
            drawer.Translate(multiPath.Last.X, multiPath.Last.Y + 2.85d);
            festoonSaddleMobileLast.DrawFront(drawer);
            drawer.Restore();

            // The path then goes to a vertical run at festoonLength + 41, from RackingHeight + 50
            // down to 70, and ends at the start vector. A new path begins so later points are not
            // joined to this loop.
            multiPath.Add(new Vector2(festoonLength + 41, RackingHeight + 50));
            multiPath.Add(new Vector2(festoonLength + 41, 70));
            multiPath.Add(mobileSectionVectorStart);
            multiPath.NewPath();


        }

        /// <summary>
        /// The power box is drawn 36 above the current origin, with its comment leader going 24 to
        /// the left and 48 down.
        /// </summary>
        protected static void DrawFrontPowerBoxGen2(IDrawer drawer)
        {
            var powerBox = new PowerBox();
            drawer.Save();
            drawer.Translate(0, 3 * 12);
            powerBox.DrawFront(drawer);
            drawer.Restore();
            drawer.DrawComment(0, 3 * 12, -24, -48, "POWER BOX");
        }
    }
}
