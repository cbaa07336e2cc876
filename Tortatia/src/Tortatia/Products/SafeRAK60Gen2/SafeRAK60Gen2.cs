/*
 * Models a mobile racking system as a left-to-right sequence of carriage and aisle rows on rails,
 * and turns it into a priced quote, 2D layout, front and elevation drawings, a 3D rendering and
 * validation messages. Configure is the hub. It forces fixed settings, lays the rows side by side
 * to size the product rectangle, places one rail per section boundary, marks the master and last
 * carriages, and rebuilds the grout, track, end stop, power and emergency stop sub-products.
 * Calculate, Draw, DrawFront, Render and Validate each call Configure first. Form input flows
 * through a view model into WizardInfo, and BuildWizard or EditWizard then copy it onto the
 * product's own properties. Calculate adds parts in a fixed order under changing quote categories
 * and finally sorts every line by CategoryOrder, then by product.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tortatia.Products.SafeRAK;
using FestoonSaddleFixe = Tortatia.Products.SafeRAK2.FestoonSaddleFixe;
using FestoonSaddleMobile = Tortatia.Products.SafeRAK2.FestoonSaddleMobile;
using Floor = Tortatia.Products.SafeRAK2.Floor;

namespace Tortatia.Products.SafeRAK60Gen2
{
    using MoDraw = global::MoDraw;

    public class SafeRAK60Gen2 : global::MoDraw.Product, Tortatia.IMobile, Tortatia.ISystem, IExtensionProduct
    {
        public const string Title = "SAFERAK ® 60";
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
        /// <summary>
        /// Sets the sort order for quote lines in CompareCategory; the position in this list
        /// counts, not the order of the constants above, so Carriage lines sort before Track lines.
        /// A category missing from the list sorts after all of these.
        /// </summary>
        private static readonly List<string> CategoryOrder = new List<string>()
        {
            RailCateory,
            CarriageCategory,
            TrackCategory,
            ElectricalCategory,
            ElectricalWiresCategory,
            RackingCategory,
            OtherCategory
        };
        /// <summary>
        /// One size shared by the wizard form and the properties form, applied in ConfigureUI.
        /// </summary>
        protected static readonly System.Drawing.Size FormSize = new System.Drawing.Size(600, 610);

        /// <summary>
        /// This sub-product and the four below it are null until Configure runs, and every
        /// Configure call replaces them with fresh instances built from the current state. Any code
        /// that calculates, draws or validates them must therefore configure first.
        /// </summary>
        protected global::MoDraw.Product EmergencyStopProduct;

        protected global::MoDraw.Product EndStopProduct;

        protected global::MoDraw.Product GroutProduct;

        protected global::MoDraw.Product PowerProduct;

        protected global::MoDraw.Product SecurityProduct;

        /// <summary>
        /// Typed as Track rather than the base product because DrawFront reads its Products list to
        /// find the fixed and mobile festoon saddles.
        /// </summary>
        protected Track TrackProduct;
        /// <summary>
        /// Left out of JSON, so after deserialization it must be assigned again before
        /// NeedSeismicRails reads SeismicZone from it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public ExtensionSystem ExtensionSystem { get; set; }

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

        public WizardInfo WizardInfo { get; set; }

        public override global::MoDraw.Rectangle Zone
        {
            // The selection zone is the product rectangle grown by 30 above and 30 below, so it is
            // 60 taller. A rectangle at Y=100 with height 200 gives a zone at Y=70 with height
            // 260.
            get { return new global::MoDraw.Rectangle(Rectangle.X, Rectangle.Y - 30, Rectangle.Width, Rectangle.Height + 60); }
        }

        public SafeRAK60Gen2()
        {
            WizardInfo = new WizardInfo();
            Rows = new List<Row>();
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
            RailType = Rail.RailTypeEnum.Embedded;
            ShowRackingNotIncluded = true;
            IndustrialRuggedRemoteControl = true;
            WizardInfo.IndustrialRuggedRemoteControl = true;
            // -1 is the "Default" choice; GetCurtainPostsCount turns it into 4 posts with dual
            // access or 2 without.
            CurtainPostsCount = -1;
      }

        /// <summary>
        /// Appends an aisle at the right end, taking its width from WizardInfo as it stands at this
        /// moment.
        /// </summary>
        public void AddAisle()
        {
            var aisle = new Aisle();
            aisle.AisleWidth = WizardInfo.AisleWidth;
            Rows.Add(aisle);
        }

        /// <summary>
        /// Appends a carriage at the right end. It is linked to this product later, when
        /// ConfigureRows calls SetSafeRAK60 on it.
        /// </summary>
        public void AddCarriage()
        {
            var carriage = new MobileCarriage();
            Rows.Add(carriage);
        }

        /// <summary>
        /// Configure runs first because the sub-products used below exist only after it. Each group
        /// of parts is added after the quote category is set, so the category stamped on a line
        /// comes from whichever SetCategory call ran last before it.
        /// </summary>
        public override void Calculate(global::MoDraw.Quote quote)
        {
            Configure();

            quote.UseOptionFamily("SafeRAKFamily");
            // Pairs with the Restore at the end, so the category changes made here do not leak
            // into whatever the caller adds after Calculate.
            quote.Save();
            quote.SetCategory(RailCateory);
            CalculateRails(quote);
            GroutProduct.Calculate(quote);
            EndStopProduct.Calculate(quote);
            quote.SetCategory(TrackCategory);
            TrackProduct.Calculate(quote);
            quote.SetCategory(CarriageCategory);
            // Each row prices its own parts under the Carriage category; aisles take part in the
            // loop the same way as carriages.
            foreach (var row in Rows)
                row.Calculate(quote);
            CalculateAttach(quote);
            CalculatePlaqueAncrage(quote);
            quote.SetCategory(ElectricalCategory);
            PowerProduct.Calculate(quote);
            EmergencyStopProduct.Calculate(quote);

            // These option groups still fall under the Electrical category set just above; the
            // category changes to Other only before the ratchet.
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
          
            // The final sort groups lines by CategoryOrder and breaks ties by product, whatever
            // order the parts were added in.
            quote.AllLines.Sort(CompareCategory);
        }

       /// <summary>
       /// Adds one firmware line with no extra conditions; it lands under the Other category
       /// because Calculate set that category before calling here.
       /// </summary>
       private void CalculateFirmware(global::MoDraw.Quote quote)
       {
          quote.AddProduct0("W300.3.XX");
       }

       /// <summary>
       /// Used as the Comparison for sorting quote lines. Both lines' categories are looked up in
       /// CategoryOrder.
       /// </summary>
       protected int CompareCategory(global::MoDraw.QuoteLine line1, global::MoDraw.QuoteLine line2)
        {
            var index1 = CategoryOrder.IndexOf(line1.Category);
            var index2 = CategoryOrder.IndexOf(line2.Category);

            // A category absent from CategoryOrder gets int.MaxValue, so such lines sort after
            // every known category and compare equal to one another on category.
            index1 = index1 == -1 ? int.MaxValue : index1;
            index2 = index2 == -1 ? int.MaxValue : index2;

            // The category comparison is doubled so that it outweighs a product comparison of -1,
            // 0 or 1. Example: Rail (index 0) against Track (index 2) gives 2*(-1)=-2, and adding
            // a product result of +1 still leaves -1, so category decides and product only breaks
            // ties.
            return 2 * index1.CompareTo(index2) + line1.Product.CompareTo(line2.Product);
        }

        public override void Configure()
        {
            // The rail type is forced to Embedded on every Configure, whatever the form or
            // BuildWizard stored, so RailType is always Embedded after configuring.
            WizardInfo.RailType = Rail.RailTypeEnum.Embedded;
            RailType = WizardInfo.RailType;

            // LEDGuard is cleared on every Configure. Calculate and Validate both configure first,
            // so they always see it as false.
            LEDGuard = false;
            IndustrialRuggedRemoteControl = true;
            WizardInfo.IndustrialRuggedRemoteControl = true;

            // Order matters. ConfigureRows sets Rectangle.Width, which ConfigureRails then uses as
            // the length of every rail, and ConfigureMaster relies on the row list being settled.
            ConfigureRows();
            ConfigureRails();
            ConfigureMaster();

            // The sub-products are built last and receive this, so they are created from the rows
            // and rails just configured.
            GroutProduct = Tortatia.Products.SafeRAK60Gen2.Grout.Create(this);
            TrackProduct = Tortatia.Products.SafeRAK60Gen2.Track.Create(this);
            EndStopProduct = Tortatia.Products.SafeRAK60Gen2.EndStop.Create(this);
            PowerProduct = Tortatia.Products.SafeRAK60Gen2.Power.Create(this);
            EmergencyStopProduct = Tortatia.Products.SafeRAK60Gen2.EmergencyStop.Create(this);
        }

        /// <summary>
        /// Builds a stationary racking configuration from WizardInfo and the current sections, with
        /// one section length per Section taken from FullLength, then configures it before
        /// returning.
        /// </summary>
        public Dalmeto.DalmetoRacking GetConfiguredDalmeto()
        {
            var sections = new List<double>();
            foreach (var section in Sections)
                sections.Add(section.FullLength);

            var count = new Dalmeto.DalmetoRacking()
                        {
                            IsStationary = true,
                            CalculateRowSpacers = false,
                            ExtraSpacerAbove14Feet = false,
                            ShelvingWidthA = WizardInfo.RackingDepth,
                            FlueSpacer = WizardInfo.FlueSpacer
                        };
            // The second shelving width equals the racking depth only for tandem racking;
            // otherwise it is 0.
            count.ShelvingWidthB = WizardInfo.Tandem ? WizardInfo.RackingDepth : 0;
            count.Tiers = WizardInfo.PalletsPerBay;
            count.ShelvingHeight = WizardInfo.RackingHeight;
            count.SectionsLengths = sections;
            // The extra length follows the supplier and connector rules in GetExtraLength.
            count.ExtraLength = GetExtraLength(WizardInfo);
            count.FrameType = WizardInfo.FrameType;
            count.BeamType = WizardInfo.BeamType;
            count.ConnectorType = WizardInfo.ConnectorType;
            count.BeamSize = WizardInfo.BeamSize;
            count.BraceDepth = 1.5;
            count.BraceHeight = 1.5;
            count.SafetyBarType = WizardInfo.SafetyBarType;
            count.SafetyBarQuantity = WizardInfo.SafetyBarQuantity;
            count.ColorTypeFrames = WizardInfo.ColorTypeFrames;
            count.ColorTypeBeams = WizardInfo.ColorTypeBeams;

            // Configure is called here, so the caller receives a ready configuration and does not
            // need to call it.
            count.Configure();

            return count;
        }

        /// <summary>
        /// The default layout is carriage, aisle, carriage, in that left-to-right order.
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

        public double DimC()
        {
            // Clearance left above the racking plus the fixed 9.7575 allowance, floored at 0.
            // Ceiling 120 and racking 108 give 120-108-9.7575 = 2.2425; a lower ceiling gives 0
            // rather than a negative value.
            return Math.Max(0, CeilingHeight - RackingHeight - 9.7575f);
        }

        public double DimF()
        {
            // With the default racking height of 108 this is 117.7575; Validate compares the
            // ceiling against this value.
            return RackingHeight + 9.7575f;
        }

        /// <summary>
        /// Draws the plan layout. Configure runs first so rails and row widths are current. The
        /// drawer is translated to the product origin and then rotated, so rails, rows, dimensions,
        /// warning and zone are all drawn in the product's own coordinates.
        /// </summary>
        public override void Draw(Foundation.Drawing.IDrawer drawer)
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

        private void DrawElevationFront(Foundation.Drawing.IDrawer drawer)
        {
            // Only the first mobile carriage is drawn. With no mobile carriages nothing is drawn
            // and the method returns before drawing dimensions.
            var carriage = GetMobileCarriages().FirstOrDefault();
            carriage?.DrawFront(drawer);
            if (carriage == null) return;
            carriage.DrawFrontElevationDimensions(drawer);
        }

        private void DrawElevationSide(Foundation.Drawing.IDrawer drawer)
        {
            var carriage = GetMobileCarriages().FirstOrDefault();
            carriage?.DrawSide(drawer);
        }

        /// <summary>
        /// Measures a view without drawing it, by running the action against a bounds-collecting
        /// canvas wrapped in an ExtensionDrawer and returning the area it touched.
        /// </summary>
        private System.Drawing.RectangleF GetBounds(Action<Foundation.Drawing.IDrawer> action)
        {
            var boundsGraphics = new Foundation.Canvas.BoundsGraphics2D();
            action(new ExtensionDrawer(boundsGraphics));
            return boundsGraphics.GetBounds();
        }

        /// <summary>
        /// Lays views out left to right with a gap of span between them and returns their combined
        /// bounds. Each view is measured first, then drawn at the current offset with its caption
        /// underneath.
        /// </summary>
        private System.Drawing.RectangleF DrawHorizontalViews(Foundation.Drawing.IDrawer drawer,
            IEnumerable<(string, Action<Foundation.Drawing.IDrawer>)> views, float span)
        {
            var bounds = System.Drawing.RectangleF.Empty;
            var delta = 0f;
            drawer.Save();

            foreach (var (comment, action) in views)
            {
                var viewBounds = GetBounds(action);

                drawer.Save();
                drawer.Translate(delta, 0);
                // Each view's action runs twice, once for measuring and once here, so actions must
                // give the same result on repeated calls.
                action(drawer);
                // The caption is centred on the view's measured width and placed 10 beyond its
                // height.
                drawer.DrawString(comment, viewBounds.Width/2, viewBounds.Height + 10);
                drawer.Restore();

                // Each view's bounds are shifted by its offset before being merged. The union
                // starts from RectangleF.Empty at the origin, so the origin point is always inside
                // the result.
                bounds = System.Drawing.RectangleF.Union(bounds, new System.Drawing.RectangleF(viewBounds.X + delta, viewBounds.Y, viewBounds.Width, viewBounds.Height));
                // Example: with views 100 and 80 wide and span 30, the first view is drawn at
                // offset 0 and the second at 130.
                delta += viewBounds.Width + span;
            }

            drawer.Restore();

            return bounds;
        }

        public void DrawElevation(Foundation.Drawing.IDrawer drawer)
        {
            // No elevation is drawn at all when no racking supplier is chosen.
            if (WizardInfo.RackingSupplier == Dalmeto.RackingSupplierEnum.None)
                return;

            drawer.SetAnnotationPrefix(ElevationPrefix);

            // The shared legend is cleared so that only entries added while drawing these two
            // views appear in it.
            Foundation.Canvas.Legend.Instance.Clear();

            var views = new[]
            {
                ("FRONT VIEW", (Action<Foundation.Drawing.IDrawer>)DrawElevationFront),
                ("SIDE VIEW", DrawElevationSide),
            };

            var viewsBounds = DrawHorizontalViews(drawer, views, 30);

            DrawFrontFloor(drawer, viewsBounds.Width);

            // The legend goes 30 to the right of the combined views, at their height.
            Foundation.Canvas.Legend.Instance.Draw(new Foundation.Canvas.DrawerGraphics2D(drawer), viewsBounds.Width + 30, viewsBounds.Height);

        }

        /// <summary>
        /// Draws the front view. Starting from a fixed left margin, it places the floor, ceiling,
        /// power box, the receiver post, the track, every row and the transmitter post in sequence.
        /// It collects the festoon cable route as a multi-part path and then draws that path in
        /// black.
        /// </summary>
        public override void DrawFront(Foundation.Drawing.IDrawer drawer)
        {
            drawer.SetAnnotationPrefix(FrontPrefix);

            Configure();

            Foundation.Drawing.MultipleDrawingPath multiPath = new Foundation.Drawing.MultipleDrawingPath();

            var sectionWidth = GetWidth();
            // The floor and ceiling span 54 plus the product width plus 18. A product 300 wide
            // gives 372.
            var festoonLength = 54 + sectionWidth + 18;

            drawer.Save();
            // The two translations are kept separate: 36 sets the left margin and 48 sets the
            // vertical offset for everything drawn until the Restore below.
            drawer.Translate(36, 0);
            drawer.Translate(0, 48);
            DrawFrontFloor(drawer, festoonLength);
            DrawFrontCeiling(drawer, festoonLength);
            drawer.Translate(18, 0);
            DrawFrontPowerBox60(drawer);
            drawer.Translate(30, 0);
            DrawFrontCurtainPost(drawer, "ENTRY SENSOR\nRX - INSTALL ON POST");

            // The cable path starts near the receiver post, at absolute points 20 up and 2 then 5
            // to its left, and rises to racking height. Absolute coordinates are used so later
            // translations do not move these points.
            multiPath.Add(drawer.GetAbsolute(-2, 20));
            multiPath.Add(drawer.GetAbsolute(-5, 20));
            multiPath.Add(drawer.GetAbsolute(-5, RackingHeight));
            TrackProduct.DrawFront(drawer);
            drawer.Translate(6, 0);

            // Dimensions come from the first mobile carriage only and are drawn at the current
            // position, before the rows.
            if (GetMobileCarriages().Count > 0)
            {
                GetMobileCarriages().FirstOrDefault().DrawFrontDimensions(drawer);
            }

            // Each row is drawn at the running position, which then advances by that row's width,
            // so rows sit edge to edge.
            foreach (var row in Rows)
            {
                row.DrawFront(drawer);
                drawer.Translate(row.Rectangle.Width, 0);
            }

            drawer.Translate(18, 0);
            DrawFrontCurtainPost(drawer, "ENTRY SENSOR\nTX - INSTALL ON POST");

            // The fixed saddle points are read after the track and rows have been drawn, and are
            // appended to the path in their list order.
            foreach (var p in TrackProduct.Products.OfType<FestoonSaddleFixe>().Select(x => x.Vector))
            {
                multiPath.Add(p);
            }
            // For each mobile carriage, its saddle points are chained onto the path. The path then
            // ends at the carriage's left wire anchor, and a new path starts at its right anchor.
            foreach (var carriage in GetCarriages().OfType<MobileCarriage>())
            {
                foreach (var p in TrackProduct.Products.OfType<FestoonSaddleMobile>().Where(x => x.Carriage == carriage).Select(x => x.Vector))
                {
                    var lastp = multiPath.Last;
                    var pp = new System.Drawing.PointF((float)p.X,(float)p.Y);
                    // The intermediate node sits halfway in x between the previous point and the
                    // saddle, with a y value 24 less than the previous point, which forms a loop
                    // of cable between saddles.
                    var node = new System.Drawing.PointF(lastp.X+(pp.X-lastp.X)/2, lastp.Y - 24);
                    // The node is only added once the current path already has at least two
                    // points, so a path that has just started joins its first saddle directly.
                    if (multiPath.CurrentPath.Points.Count>1)
                    {
                        multiPath.Add(node);
                    }
                    multiPath.Add(pp);
                }
                multiPath.Add(carriage.WireAnchorLeft);
                multiPath.NewPath();
                multiPath.Add(carriage.WireAnchorRight);
            }

            // The translations are undone before the extra stretch is added.
            // DrawFrontExtraMultipath works with absolute path points and draws its own saddles.
            drawer.Restore();
            DrawFrontExtraMultipath(drawer,multiPath);
            // Each collected path is drawn as its own polyline with pen size 3, with the drawer
            // state saved and restored around it.
            foreach (Foundation.Drawing.DrawingPath dPath in multiPath.Paths)
            {
                System.Drawing.PointF[] path = dPath.Points.ToArray();
                drawer.Save();
                drawer.SetColor(global::MoDraw.Color.Black);
                drawer.SetPenSize(3);
                drawer.SetPenStyle(Foundation.Drawing.PenStyle.NONE);
                drawer.DrawPath(path.Select(v => new Foundation.Drawing.Vector2(v.X, v.Y)).ToArray());
                drawer.Restore();
            }

        }

        public void DrawIsometric(Foundation.Drawing.IDrawer drawer)
        {
        }

        /// <summary>
        /// Opens the properties form seeded from WizardInfo. The view model is written back only
        /// when the form is confirmed, and EditWizard then copies WizardInfo onto the product. The
        /// return value says whether the form was confirmed.
        /// </summary>
        public override bool Edit()
        {
            var form = new global::MoDraw.UIForm();
            var viewModel = new SafeRAK60Gen2ViewModel();
            viewModel.Load(WizardInfo);

            form.SetTitle("SAFERAK® 60 Gen2 Properties");
            ConfigureUI(form, viewModel, false);

            if (form.Open())
            {
                viewModel.Save(WizardInfo);
                EditWizard();
                return true;
            }

            // EditWizard runs on cancel too; it re-applies the unchanged WizardInfo, so the
            // properties are brought back in line with it.
            EditWizard();
            return false;
        }

        /// <summary>
        /// Builds the shared form for both the wizard and the properties dialog. isWizard adds the
        /// quantity and width pickers used to generate rows and sections. When false, it adds grids
        /// for editing the existing rows and bays instead.
        /// </summary>
        private void ConfigureUI(global::MoDraw.UIForm form, SafeRAK60Gen2ViewModel viewModel, bool isWizard)
        {
            form.SetSize(FormSize.Width, FormSize.Height);

            //RAILS
            form.AddComboBox("Rails", viewModel.RailType);
            form.AddCheckBox("Rails", viewModel.NoGrout);
            
            if (isWizard)
                form.AddComboBox(CarriageCategory, viewModel.QuantityOfCarriages);
            if (isWizard)
                form.AddComboBox(CarriageCategory, viewModel.QuantityOfSections);
            form.AddComboBox(CarriageCategory, viewModel.FlueSpacer);
            form.AddCheckBox(CarriageCategory, viewModel.Tandem);
            form.AddCheckBox(CarriageCategory, viewModel.DualAccess);

            if (isWizard)
                form.AddComboBox("Aisle", viewModel.QuantityOfAisles);
            if (isWizard)
                form.AddComboBox("Aisle", viewModel.AisleWidth);

            form.AddComboBox("Racking Supplier", viewModel.RackingSupplier);
            form.AddComboBox("Racking Supplier", viewModel.ConnectorType);
            form.AddComboBox("Racking Supplier", viewModel.FrameType);
            // Capacity notes appear only when the client check reports that capacity display is
            // enabled; the same check guards every capacity note below.
            if (Tortatia.MoClient.MoClientAccess.ShowDalmetoCapacity()) {
                form.AddNote("Racking Supplier", viewModel.FrameMaxMinCapacity);
            }
            form.AddComboBox("Racking Supplier", viewModel.BeamType);
            form.AddComboBox("Racking Supplier", viewModel.BeamSize);
            if (Tortatia.MoClient.MoClientAccess.ShowDalmetoCapacity()) {
                form.AddNote("Racking Supplier", viewModel.BeamMaxMinCapacity);
            }
            form.AddComboBox("Racking Supplier", viewModel.SafetyBarType);
            form.AddComboBox("Racking Supplier", viewModel.SafetyBarQuantity);
            form.AddComboBox("Racking Supplier", viewModel.ColorTypeBeams);
            form.AddComboBox("Racking Supplier", viewModel.ColorTypeFrames);
            form.AddComboBox("Racking Supplier", viewModel.UprightWidth);
            form.AddComboBox("Racking Supplier", viewModel.BeamHeight);

            form.AddComboBox(RackingCategory, viewModel.RackingDepth);
            if (isWizard)
            {
                form.AddComboBox(RackingCategory, viewModel.RackingWidth);
                if (Tortatia.MoClient.MoClientAccess.ShowDalmetoCapacity())
                {
                    form.AddNote(RackingCategory, viewModel.BeamCapacity);
                }
            }
            form.AddComboBox(RackingCategory, viewModel.RackingHeight);
            form.AddComboBox(RackingCategory, viewModel.PalletsPerBay);
            if (Tortatia.MoClient.MoClientAccess.ShowDalmetoCapacity())
            {
                form.AddNote(RackingCategory, viewModel.FrameCapacity);
                form.AddNote(RackingCategory, viewModel.RackingLoadCapacityReference);
            }
            form.AddNote(RackingCategory, viewModel.WarningFrameBeam);
            form.AddNote(RackingCategory, viewModel.WarningRacking);

            // The row and bay grids exist only in the properties form, because the wizard
            // generates rows and sections from the quantities chosen above.
            if (!isWizard)
                EditAddRows(form);
            if (!isWizard)
                EditAddBays(form, viewModel);

            //ELECTRICALS
            form.AddCheckBox(ElectricalCategory, viewModel.LaserAlignment);
            form.AddCheckBox(ElectricalCategory, viewModel.IndustrialPLC);
            form.AddCheckBox(ElectricalCategory, viewModel.InAisleEStop);
            form.AddCheckBox(ElectricalCategory, viewModel.IlluminatedEStops);
            form.AddCheckBox(ElectricalCategory, viewModel.SecurityPerimeter);
            form.AddCheckBox(ElectricalCategory, viewModel.AlarmInterface);
            // The curtain post choices include -1 for "Default", which GetCurtainPostsCount
            // resolves from DualAccess.
            form.AddComboBox(ElectricalCategory, viewModel.CurtainPostsCount);

            //OTHERS
            form.AddComboBox("Options", viewModel.CeilingHeight);
            form.AddCheckBox("Options", viewModel.ShowRackingNotIncluded);
            form.AddCheckBox("Remote Monitoring", viewModel.WebBasedApp);
            form.AddNote("Remote Monitoring", "Refer to TDS M01.158.126 for more details");
        }


       

        /// <summary>
        /// Before the grid is built, the extra length and the racking width choices on each section
        /// are refreshed from the current wizard data. BindingList wraps the Sections list itself,
        /// so rows added or removed in the grid change Sections directly. New bays are created as
        /// 72" sections.
        /// </summary>
        private void EditAddBays(global::MoDraw.UIForm form, SafeRAK60Gen2ViewModel viewModel)
        {
            Sections.ForEach(x => { x.ExtraLengthCC = GetExtraLength(WizardInfo); });
            Sections.ForEach(x => { x.SetRackingWidthChoices(viewModel.GetChoicesRackingWidth); });
            // Only the None and Tortatia suppliers get a bays grid. The Tortatia grid adds a
            // capacity column when capacity display is enabled.
            switch (viewModel.RackingSupplier.Value)
            {
                case Dalmeto.RackingSupplierEnum.None:
                    form.AddGridView(new BindingList<Section>(Sections), "", "Bays", "Bays",
                        new[] { new global::MoDraw.FieldUIItem("Length", "", "Racking Width") },
                        new global::MoDraw.Choice(Section.Create(72), "72\""));
                    break;
                case Dalmeto.RackingSupplierEnum.Tortatia:
                    Sections.ForEach(x => { x.SetBeamCapacity(viewModel.GetBeamCapacity); });
                    var list = new List<global::MoDraw.FieldUIItem>()
                    {
                        new global::MoDraw.FieldUIItem("Length", "", "Racking Width")
                    };
                    if (Tortatia.MoClient.MoClientAccess.ShowDalmetoCapacity())
                    {
                        list.Add(new global::MoDraw.FieldUIItem("Capacity", "", "Beam Capacity"));
                    }
                    form.AddGridView(new BindingList<Section>(Sections), "", "Bays", "Bays", list.ToArray(),
                            new global::MoDraw.Choice(Section.Create(72), "72\""));
                    break;
            }
        }

        private void EditAddRows(global::MoDraw.UIForm form)
        {
            // The grid wraps Rows through BindingList, so edits apply directly to the product's
            // rows. New rows are created as either a mobile carriage tied to this product or an
            // aisle.
            form.AddGridView(new BindingList<Row>(Rows), "", "Rows", "Rows",
                new[] { new global::MoDraw.FieldUIItem("Description", "", "Description") },
                new global::MoDraw.Choice(new MobileCarriage(this), CarriageCategory),
                new global::MoDraw.Choice(new Aisle(), "Aisle")
            );
        }

        public List<Aisle> GetAisles()
        {
            return Rows.OfType<Aisle>().Select(row => row).ToList();
        }

        public double GetCarriageLength()
        {
            return Sections.Sum(section => section.Length);
        }

        public List<Carriage> GetCarriages()
        {
            return Rows.OfType<Carriage>().Select(row => row).ToList();
        }

        public static List<global::MoDraw.Choice> GetChoicesAisleWidth()
        {
            // Aisle widths run from 60 to 504 in steps of 6. Tortatia clients also get 122,
            // re-sorted into place among the others.
            var choices = global::MoDraw.Choice.CreateDimensions(60, 504, 6);
            if (!Tortatia.MoClient.MoClientAccess.IsTortatia())
            {
                return choices;
            }
            choices.Add(global::MoDraw.Choice.CreateDimension(122));
            choices = choices.OrderBy(x => x.Value).ToList();
            return choices;
        }

        public static List<global::MoDraw.Choice> GetChoicesCarriageWidth()
        {
            // Carriage widths run from 30 in steps of 1, up to 220 when IsISC is set and up to 60
            // otherwise.
            return global::MoDraw.Choice.CreateDimensions(30, global::MoDraw.MoDrawClient.Instance.IsISC ? 220 : 60, 1);
        }

        public static List<global::MoDraw.Choice> GetChoicesFlueSpacer()
        {
            // The list always begins with a 0 choice labelled as cantilever only. The numeric
            // choices follow, running from 6 up to 18 or up to 12 depending on the client check.
            var list = new List<global::MoDraw.Choice>()
                       {
                           new global::MoDraw.Choice(
                               0.0,
                               string.Format("{0} (Cantilever Only)", global::MoDraw.Measure.FormatInches(0)))
                       };

            list.AddRange(MoClient.MoClientAccess.IsTortatia()
                              ? global::MoDraw.Choice.CreateDimensions(6, 18, 1)
                              : global::MoDraw.Choice.CreateDimensions(6, 12, 1));

            return list;
        }

        public static List<global::MoDraw.Choice> GetChoicesQuantityOfSections()
        {
            // IsISC allows 1 to 20 sections; otherwise the range is 1 to 11.
            if (global::MoDraw.MoDrawClient.Instance.IsISC)
                return global::MoDraw.Choice.CreateIntegers(1, 20);
            return global::MoDraw.Choice.CreateIntegers(1, 11);
        }

        public static List<global::MoDraw.Choice> GetChoicesRackingDepth()
        {
            // Depth runs from 36 to 60 without IsISC, and from 30 to 220 with it.
            if (!global::MoDraw.MoDrawClient.Instance.IsISC)
                return global::MoDraw.Choice.CreateDimensions(36, 60, 1);
            return global::MoDraw.Choice.CreateDimensions(30, 220, 1);
        }

        public static List<global::MoDraw.Choice> GetChoicesRackingHeight()
        {
            // Height runs from 76 to 420 with IsISC and from 76 to 240 without it.
            if (global::MoDraw.MoDrawClient.Instance.IsISC)
                return global::MoDraw.Choice.CreateDimensions(76, 420, 1);
            return global::MoDraw.Choice.CreateDimensions(76, 240, 1);
        }

        public static List<global::MoDraw.Choice> GetChoicesRackingWidth()
        {
            // Width runs from 36 to 205 with IsISC and from 36 to 148 without it.
            if (global::MoDraw.MoDrawClient.Instance.IsISC)
                return global::MoDraw.Choice.CreateDimensions(36, 205, 1);
            return global::MoDraw.Choice.CreateDimensions(36, 148, 1);
        }

        /// <summary>
        /// The aisle and carriage commands are offered only while at least one row of that kind is
        /// selected; the general properties command is always present.
        /// </summary>
        public override List<global::MoDraw.Command> GetCommands()
        {
            var commands = new List<global::MoDraw.Command>();
            if (GetSelectedAisles().Count > 0)
                commands.Add(new global::MoDraw.Command("Aisle Properties ...", EditAisles));
            if (GetSelectedCarriages().Count > 0)
                commands.Add(new global::MoDraw.Command("Carriage Properties ...", EditCarriages));
            // A "-" command with an empty action serves as a menu separator.
            commands.Add(new global::MoDraw.Command("-", () => { }));
            commands.Add(new global::MoDraw.Command("Properties ...", EditSafeRAK));
            return commands;
        }

        public static List<global::MoDraw.Choice> GetCurtainPostsChoices()
        {
            return new List<global::MoDraw.Choice>()
            {
                new global::MoDraw.Choice(-1, "Default"),
                new global::MoDraw.Choice(0, "0"),
                new global::MoDraw.Choice(1, "1"),
                new global::MoDraw.Choice(2, "2"),
                new global::MoDraw.Choice(3, "3"),
                new global::MoDraw.Choice(4, "4"),
            };
        }

        /// <summary>
        /// Resolves the "Default" value of -1 to 4 posts with dual access or 2 without; any other
        /// stored value, including 0, is returned as it is.
        /// </summary>
        public int GetCurtainPostsCount()
        {
            if (CurtainPostsCount == -1)
            {
                return DualAccess ? 4 : 2;
            }

            return CurtainPostsCount;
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
        /// Returns each rail's distance from the previous rail rather than its absolute position;
        /// the first rail is measured from 0. Rails at 0, 96 and 192 give loads at positions 0, 96
        /// and 96 before Fix is applied.
        /// </summary>
        public List<LoadComputation.RailLoad> GetRailLoads()
        {
            var railLoads = new List<LoadComputation.RailLoad>();
            float precedentPosition = 0;
            foreach (var rail in Rails)
            {
                var railLoad = new LoadComputation.RailLoad()
                               {
                                   Position = Utils.Core.GenericService.Fix((float)rail.GetPosition() - precedentPosition)
                               };
                railLoads.Add(railLoad);
                precedentPosition = (float)rail.GetPosition();
            }
            return railLoads;
        }

        /// <summary>
        /// Adds frame and beam weight for every mobile carriage; aisles and other carriage kinds
        /// contribute nothing.
        /// </summary>
        public double GetShelvingWeight()
        {
            var shelvingWeight = 0.0;
            foreach (var mobileCarriage in GetMobileCarriages())
            {
                shelvingWeight += GetFramesWeight(mobileCarriage);
                shelvingWeight += GetBeamsWeight(mobileCarriage);
            }

            return shelvingWeight;
        }

        public double GetTotalAisleWidth()
        {
            return GetAisles().Sum(aisle => aisle.Rectangle.Width);
        }

        /// <summary>
        /// Counts each carriage's sections, and counts them a second time when the carriage is
        /// tandem. Example: carriages with 3 sections and with 3 tandem sections give 3 + 6 = 9.
        /// </summary>
        public int GetTotalSections()
        {
            var sectionsCount = 0;
            // The foreach casts every Carriage to MobileCarriage, so this method requires that
            // every carriage in Rows is a MobileCarriage.
            foreach (MobileCarriage carriage in GetCarriages())
            {
                sectionsCount += carriage.Sections.Count;
                if (carriage.Tandem2.Value)
                {
                    sectionsCount += carriage.Sections.Count;
                }
            }

            return sectionsCount;
        }

        /// <summary>
        /// Only meaningful after ConfigureRows, which sets the width to the sum of the row widths.
        /// </summary>
        public double GetWidth()
        {
            return Rectangle.Width;
        }

        /// <summary>
        /// Each selected row is swapped one step left. A selected row at index 0 stays at index 0.
        /// </summary>
        public void MoveLeft()
        {
            // The ToList snapshot lets the loop remove and reinsert rows in Rows while iterating
            // over the selection.
            foreach (var row in Rows.Where(row => row.Selected).ToList())
            {
                var i = Rows.IndexOf(row);
                Rows.Remove(row);
                Rows.Insert(Math.Max(0, i - 1), row);
            }
        }

        /// <summary>
        /// A selected row at the last index is reinserted at the end of the list. Rows are taken
        /// from the right, so adjacent selected rows move together.
        /// </summary>
        public void MoveRight()
        {
            foreach (var row in Rows.Where(row => row.Selected).Reverse().ToList())
            {
                var i = Rows.IndexOf(row);
                Rows.Remove(row);
                // After Remove the list is one shorter, so Math.Min clamps to the end. A row taken
                // from the last index goes straight back there.
                Rows.Insert(Math.Min(i + 1, Rows.Count), row);
            }
        }

        public void RemoveRows()
        {
            // The selection is copied first because removing from Rows while enumerating it
            // directly would throw.
            foreach (var row in Rows.Where(row => row.Selected).ToList())
            {
                Rows.Remove(row);
            }
        }

        /// <summary>
        /// Configures first and then renders rails and rows inside one saved drawer state, so the
        /// rows' translations do not leak out.
        /// </summary>
        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            Configure();
            drawer.Save();
            RenderRails(drawer);
            RenderRows(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Hit-tests row by row. A test rectangle spans the full product height and is moved right
        /// by each row's width. A row that is hit becomes selected.
        /// </summary>
        public override bool Select(double x, double y)
        {
            var rowRectangle = new global::MoDraw.Rectangle(Rectangle.X, Rectangle.Y, 0, Rectangle.Height);
            foreach (var row in Rows)
            {
                rowRectangle.Width = row.Rectangle.Width;
                // Rows that were not hit are deselected, unless Ctrl is held, in which case the
                // existing selection is kept and added to.
                if (rowRectangle.Contains(x, y))
                    row.Selected = true;
                else if (System.Windows.Forms.Control.ModifierKeys != Keys.Control) row.Selected = false;
                rowRectangle.X += row.Rectangle.Width;
            }

            // After the rows are updated, the base product decides its own selection.
            return base.Select(x, y);
        }

        /// <summary>
        /// Configures first so the checks see current rows and sub-products. Two important messages
        /// and the power checks are added on every run, and the rest depends on carriages and
        /// heights.
        /// </summary>
        public override void Validate(global::MoDraw.Validation validation)
        {
            Configure();
            validation.AddImportant("Message.Warning.HD32K.Hardware");
            validation.AddImportant("Message.Warning.HD32K.MoNetForm");
            PowerProduct.Validate(validation);
            
            if (LEDGuard)
            {
                validation.AddWarning(
                    "Any SAFERAK project with LED Guard shall be reviewed for feasibility by the engineering department before any disclosure of price to customers.");
            }

            foreach (var carriage in GetCarriages())
            {
                // Example: racking 108 on a carriage 24 wide gives a ratio of 4.5, which is above
                // 4, so the warning is added. The warning is added once per carriage that exceeds
                // the ratio, so it can repeat.
                if (RackingHeight / carriage.Rectangle.Width > 4)
                {
                    validation.AddWarning(
                        "SAFERAK ® 60: the height/depth ratio of some carriages requires engineering analysis. Please contact Tortatia.");
                }

                foreach (var section in carriage.Sections)
                {
                    // Checked for each section of each carriage, so one error is added per short
                    // motorized section.
                    if (section.HasMotor && section.Length < 72)
                    {
                        validation.AddError("SAFERAK: Sections with a motor cannot be less than 72\"");
                    }
                }

                // The limit of 1200 matches the 100' in the message (100 × 12).
                if (carriage.GetLength() > 1200)
                {
                    validation.AddError("SAFERAK: Carriages cannot be longer than 100'");
                }

                if (carriage.Sections.Count > 8)
                {
                    validation.AddError("SAFERAK ® 60: There cannot be more than 8 bays per carriage.");
                }
            }

            // With the defaults (ceiling 120, racking 108) this gives 120 - 117.7575 = 2.2425,
            // which is below 36, so the error is added; the ceiling must be at least 36 above DimF
            // to pass.
            if (CeilingHeight - DimF() < 36)
            {
                validation.AddError("SAFERAK: The ceiling may be too low to install the festoon assembly. Contact Tortatia engineering department for feasibility review.");
            }
        }

        private bool HasSeismicRails()
        {
            // Only the Seismic type counts; Embedded and any other value give false.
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
        /// Returns true only when all three hold: the rails are not seismic, seismic rails are
        /// needed, and WizardInfo does not ask to skip the check.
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

        private double GetCarriageRatio(MobileCarriage carriage)
        {
            // Height comes from WizardInfo, not from the product's RackingHeight property. Width
            // is the carriage width, plus flue spacer and tandem width for tandem carriages.
            // Example: height 108 with width 42 gives about 2.57; tandem 42 + 6 + 42 = 90 gives
            // 1.2.
            var h = WizardInfo.RackingHeight;
            double w = carriage.CarriageWidth2.Value + (carriage.Tandem2.Value ? carriage.FlueSpacer2 + carriage.TandemWidth2 : 0);
            return h / w;
        }

        private double GetHighestCarriageRatio()
        {
            // Max throws on an empty sequence, so this requires at least one mobile carriage.
            return GetMobileCarriages().Select(GetCarriageRatio).Max();
        }

        private bool NeedSeismicRails()
        {
            // A seismic zone of 3 or more decides the answer before any carriage ratio is
            // computed. This requires ExtensionSystem to be set.
            if (ExtensionSystem.SeismicZone.Value >= 3)
                return true;
            return GetHighestCarriageRatio() > 4;
        }

        /// <summary>
        /// Starts from a new, unloaded view model, so the form opens with the view model's own
        /// defaults. On cancel nothing on the product changes.
        /// </summary>
        public override bool Wizard()
        {
            var form = new global::MoDraw.UIForm();
            var viewModel = new SafeRAK60Gen2ViewModel();

            form.SetTitle("SAFERAK® 60 Gen2 Wizard");
            ConfigureUI(form, viewModel, true);

            if (!form.Open())
                return false;

            // WizardInfo is updated before BuildWizard because BuildWizard reads every value from
            // it.
            viewModel.Save(WizardInfo);
            BuildWizard();
            return true;
        }

        protected static void CalculateSmartBox(global::MoDraw.Quote quote)
        {
            // Adds one of each of the two parts and sets no category of its own.
            quote.AddProduct(1.0, "EUP-B.001");
            quote.AddProduct(1.0, "SR32.UP-B.002");
        }

        /// <summary>
        /// Copies every option from WizardInfo onto the product and then rebuilds the layout from
        /// scratch, replacing any sections and rows that existed before.
        /// </summary>
        public void BuildWizard()
        {
            //SafeRAK optional equipment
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

            //Add sections
            Sections.Clear();
            // Every generated section gets the chosen racking width and the extra length from
            // GetExtraLength.
            for (var i = 0; i < WizardInfo.QuantityOfSections; i++)
            {
                var section = new Section();
                section.Length = WizardInfo.RackingWidth;
                section.ExtraLengthCC = GetExtraLength(WizardInfo);
                Sections.Add(section);
            }
            //Add carriages
            Rows.Clear();
            // All carriages are added before all aisles, so 2 carriages and 1 aisle give the order
            // carriage, carriage, aisle; the order can be changed later with MoveLeft and
            // MoveRight.
            for (var i = 0; i < WizardInfo.QuantityOfCarriages; i++)
                AddCarriage();

            //Add aisles
            for (var i = 0; i < WizardInfo.QuantityOfAisles; i++)
                AddAisle();
        }

        /// <summary>
        /// Copies the same options that BuildWizard copies but keeps the existing rows and
        /// sections, only refreshing each section's extra length.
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

            Sections.ForEach(x => { x.ExtraLengthCC = GetExtraLength(WizardInfo); });
        }

        /// <summary>
        /// Extra length per section depends on the supplier: the upright width for Others, or a
        /// connector-specific amount for Tortatia. None, and any unhandled connector, give 0.
        /// </summary>
        public static double GetExtraLength(WizardInfo wizardInfo)
        {
            double extraLenght = 0;
            switch(wizardInfo.RackingSupplier)
            {
                case Dalmeto.RackingSupplierEnum.Others:
                    extraLenght = wizardInfo.UprightWidth;
                    break;
                case Dalmeto.RackingSupplierEnum.Tortatia:
                    switch (wizardInfo.ConnectorType)
                    {
                        case Dalmeto.ConnectorTypeEnum.Redirack:
                            // Example: a frame depth of 3 gives an extra length of 3.25.
                            extraLenght = wizardInfo.FrameType.Depth + 0.25;
                            break;
                        case Dalmeto.ConnectorTypeEnum.Teardrop:
                            extraLenght = 3.375;
                            break;
                    }
                    break;
            }
            return extraLenght;
        }

        /// <summary>
        /// The alarm part is always listed inside the option, and SetIncluded marks the option
        /// according to AlarmInterface.
        /// </summary>
        protected void CalculateAlarm(global::MoDraw.Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptAlarmInterface);

            quote.SetIncluded(AlarmInterface);

            quote.AddProduct(1, "EALARMINT");

            quote.EndOption();
        }

        protected void CalculateAttach(global::MoDraw.Quote quote)
        {
            quote.Paint("", () =>
            {
                foreach (var carriage in GetCarriages())
                {
                    // Two parts per trolley, added per carriage; 3 trolleys give 6.
                    quote.AddProduct(2 * carriage.Trolleys.Count, "SR60.149.001");
                }
            });
        }

        protected void CalculateCurtain(global::MoDraw.Quote quote)
        {
            // This option is always marked included.
            quote.BeginOption(SafeRAKOpts.OptCurtain);

            quote.SetIncluded(true);

            // Dual access doubles the transmitter and receiver counts, from 1 each to 2 each.
            var count = DualAccess ? 2 : 1;

            quote.AddProduct(count, "SR32.CAT4.SIK.TX");
            quote.AddProduct(count, "SR32.CAT4.SIK.RX");

            quote.Paint("", () =>
            {
                // The post count comes from GetCurtainPostsCount, so "Default" resolves to 2 or 4
                // depending on DualAccess.
                quote.AddProduct(GetCurtainPostsCount(), "SR32.330.003");
            });

            quote.AddProduct(2, "SR32.SFTY1.JMPR.05");

            quote.EndOption();
        }

        protected void CalculateEPulse(global::MoDraw.Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptEPulseSoftware);

            // The option counts as included only when at least one license is set.
            quote.SetIncluded(EPulseLicenseCount > 0);

            // The quantity is at least 1, so the line is still listed when the count is 0, inside
            // an option marked not included.
            quote.AddProduct(Math.Max(1, EPulseLicenseCount), "EPULSE20");

            quote.EndOption();
        }

        protected void CalculateEPulseMobile(global::MoDraw.Quote quote)
        {
            // Adds one line only when EPulseMobile is set.
            if (!EPulseMobile) return;
            quote.AddProduct(1, "EPULSE.MOBILE");
        }

        protected void CalculateExtra(global::MoDraw.Quote quote)
        {
            // Save and Restore keep the category that was active before this method;
            // CalculateExtra switches categories itself, and without the Restore the parts added
            // after it would land in the wrong group.
            quote.Save();
            var carriageCount = GetCarriages().Count;

            quote.SetCategory(ElectricalCategory);
            // Each of these three parts is added once per carriage, aisles excluded.
            quote.AddProduct(carriageCount, "D38.205.002");
            quote.AddProduct(carriageCount, "D38.205.003");
            quote.AddProduct(carriageCount, "D38.205.004");
            quote.AddProduct(2.0, "D34.011.030");
            quote.SetCategory(OtherCategory);
            quote.AddProduct(500, "D37.510.603");
            quote.AddProduct(250, "D34.308.002");
            quote.SetCategory(ElectricalCategory);
            quote.Paint("", () =>
            {
                if (DualAccess)
                {
                    quote.AddProduct(1.0, "SR32.JNCTN1.SBOX.04");
                    quote.AddProduct(1.0, "SR32.JNCTN1.FBOX.03");
                }
                else
                {
                    quote.AddProduct(1.0, "SR32.JNCTN1.SBOX.05");
                    quote.AddProduct(1.0, "SR32.JNCTN1.FBOX.02");
                }

                quote.AddProduct(1.0, "SR32.JNCTN1.MSTRA.01");
                // One of these per carriage beyond the first two, never below 0; 5 carriages give
                // 3 and 1 or 2 carriages give 0.
                quote.AddProduct(Math.Max(0, carriageCount - 2), "SR32.JNCTN1.SECA.01");
                quote.AddProduct(1.0, "SR32.JNCTN1.ENDA.01");
            });
            // A single unit below 6 carriages and two from 6 up.
            quote.AddProduct(carriageCount < 6 ? 1 : 2, "D34.305.001");

            // One sensor per gap between mobile carriages; a single mobile carriage, or none, adds
            // no line.
            var disanceSensorCount = GetMobileCarriages().Count - 1;
            if (disanceSensorCount > 0)
                quote.AddProduct(disanceSensorCount, "SR32.DIS.SENSOR.REF");

            quote.Restore();
        }

        protected void CalculateFees(global::MoDraw.Quote quote)
        {
            // Adds 10 units of this part on every quote.
            quote.AddProduct(10, "TECH.000");
        }

        protected void CalculateLasertAlignment(global::MoDraw.Quote quote)
        {
            // Both parts are added only when LaserAlignment is set.
            if (LaserAlignment)
            {
                quote.AddProduct(1, "SR32.LASER.001");
                quote.AddProduct(1, "SR32.LASER.003");
            }
        }

        protected void CalculateLEDGuard(global::MoDraw.Quote quote)
        {
            // Calculate runs Configure first, which clears LEDGuard, so from Calculate the option
            // is always marked not included, though its lines are still added.
            quote.BeginOption(SafeRAKOpts.OptLedGuardSafety);

            quote.SetIncluded(LEDGuard);

            var carriageLength = GetCarriageLength();
            // The length is the sum of all product sections, not the length of one carriage. Up to
            // 360 one pair is used, and above that two pairs.
            var coupleCount = carriageLength <= 360 ? 1 : 2;
            // One set per carriage, then one more set after the loop, so N carriages give N+1
            // sets. Example: 2 carriages with a length of 288 give 3 × 2 = 6 kits and 6 strips
            // coded for 24 feet (ELSLGS024.000).
            foreach (var _ in GetCarriages())
            {
                quote.AddProduct(2 * coupleCount, "ELSLGCKIT");
                quote.AddProduct(2, "ELSLGS{0:000.000}", carriageLength / 12.0);

            }
            quote.AddProduct(2 * coupleCount, "ELSLGCKIT");
            quote.AddProduct(2, "ELSLGS{0:000.000}", carriageLength / 12.0);
            quote.AddProduct(1, "ELS.LGA.VIDCAP.CABLE");

            quote.EndOption();
        }

        protected void CalculatePlaqueAncrage(global::MoDraw.Quote quote)
        {
            quote.Paint("", () =>
            {
                var count = Sections.Count;
                foreach (var carriage in GetCarriages())
                {
                    // Every carriage gets 4 × (product section count + 1), based on the shared
                    // Sections list; 3 sections give 16 per carriage.
                    var qty = 4 * (count + 1);
                    quote.AddProduct(qty, "SR60.350.XXX");
                }
            });
        }

        protected void CalculateRails(global::MoDraw.Quote quote)
        {
            // Each rail prices itself. The rails are the ones rebuilt by the most recent
            // Configure.
            foreach (var rail in Rails)
            {
                rail.Calculate(quote);
            }
        }

        protected static void CalculateRatchet(global::MoDraw.Quote quote)
        {
            // A single ratchet, always included.
            quote.BeginOption(SafeRAKOpts.OptRatchet);

            quote.SetIncluded(true);

            quote.AddProduct(1, "SR60.126.001");

            quote.EndOption();
        }

        protected void CalculateSecurityPerimeter(global::MoDraw.Quote quote)
        {
            // Nothing is added unless SecurityPerimeter is set.
            if (!SecurityPerimeter)
            {
                return;
            }
            quote.AddProductUnique("???");
        }

        protected void ConfigureMaster()
        {
            // Only the first mobile carriage gets Master = true; every later one is set to false.
            var master = true;
            var carriages = GetMobileCarriages();
            foreach (var carriage in carriages)
            {
                carriage.Master = master;
                master = false;
            }

            // The last mobile carriage is flagged Last. With a single carriage, that carriage is
            // both master and last, and with none nothing is flagged.
            var lastCarriage = carriages.LastOrDefault();
            if (lastCarriage != null)
                lastCarriage.Last = true;
        }

        protected void ConfigureRails()
        {
            // Places one rail at 0 and one more after each section, at the running total of the
            // FullLength values, so N sections give N+1 rails. FullLength values of 96 and 96 give
            // rails at 0, 96 and 192.
            var position = 0.0;
            Rails.Clear();
            // Every rail is as long as the product width that ConfigureRows just computed.
            Rails.Add(Rail.Create(RailType, Rectangle.Width, position));
            foreach (var section in Sections)
            {
                position += section.FullLength;
                Rails.Add(Rail.Create(RailType, Rectangle.Width, position));
            }
        }

        protected void ConfigureRows()
        {
            // Each mobile carriage is linked to this product before any row is configured, so the
            // carriages configure against current product data.
            foreach (var mobileCarriage in GetMobileCarriages60())
            {
                mobileCarriage.SetSafeRAK60(this);
            }

            var width = 0.0;
            // The height is reset so that the loop can take the maximum row height afresh.
            Rectangle.Height = 0;
            foreach (var row in Rows)
            {
                row.RackingHeight = RackingHeight;
                row.PalletsPerBay = PalletsPerBay;
                // Each row's height is cleared before its own Configure, so a height stretched by
                // an earlier pass does not feed into the new maximum.
                row.Rectangle.Height = 0;
                row.Configure();
                width += row.Rectangle.Width;
                Rectangle.Height = Math.Max(Rectangle.Height, row.Rectangle.Height);
            }

            // Second pass: every row is stretched to the tallest row's height, so all rows share
            // one height.
            foreach (var row in Rows)
            {
                row.Rectangle.Height = Rectangle.Height;
            }

            // The product width is the sum of the row widths, because rows sit edge to edge with
            // no gap.
            Rectangle.Width = width;
        }

        protected void DrawDimensions(Foundation.Drawing.IDrawer drawer)
        {
            // The overall width is drawn at offset 40 and the height at offset -20, so the per-row
            // widths at offset 20 sit between the overall width and the rows.
            drawer.DrawDimensionHorizontal("Width", 0, Rectangle.Height, Rectangle.Width, 40);
            drawer.DrawDimensionVertical("Height", 0, 0, Rectangle.Height, -20);

            double x = 0;
            foreach (var row in Rows)
            {
                // Each row dimension is named by its index, such as Row:0:Width and Row:1:Width,
                // and its start is the running total of the widths before it.
                var name = string.Format("Row:{0}:Width", Rows.IndexOf(row));
                drawer.DrawDimensionHorizontal(name, x, Rectangle.Height, row.Rectangle.Width, 20);
                x += row.Rectangle.Width;
            }
        }

        protected void DrawFrontCeiling(Foundation.Drawing.IDrawer drawer, double festoonLength)
        {
            var ceiling = new Ceiling();
            ceiling.Width = festoonLength;
            drawer.Save();
            // The ceiling is drawn at CeilingHeight above the current origin and spans the festoon
            // length.
            drawer.Translate(0, CeilingHeight);
            ceiling.DrawFront(drawer);
            drawer.Restore();
        }

        protected static void DrawFrontCurtainPost(Foundation.Drawing.IDrawer drawer, string comment)
        {
            var curtainPost = new CurtainPost();
            drawer.Save();
            curtainPost.DrawFront(drawer);
            // The comment leader runs from the post base to an offset of 24 and -48, with the
            // post's label text.
            drawer.DrawComment(0, 0, 24, -48, comment);
            drawer.Restore();
        }

        protected static void DrawFrontFloor(Foundation.Drawing.IDrawer drawer, double festoonLength)
        {
            // The floor is drawn at the current origin with no translation of its own.
            var floor = new Floor() {Width = festoonLength};
            floor.DrawFront(drawer);
        }

        protected static void DrawFrontPowerBox(Foundation.Drawing.IDrawer drawer)
        {
            var powerbox = new PowerBox();
            drawer.Save();
            // The box is drawn 36 above the current origin; the comment is added after the Restore
            // but anchored at the same height of 36.
            drawer.Translate(0,36);
            powerbox.DrawFront(drawer);
            drawer.Restore();
            drawer.DrawComment(0, 36, -24, -48, "POWER BOX");
        }

        protected void DrawRails(Foundation.Drawing.IDrawer drawer)
        {
            // Rails are drawn in the already translated and rotated product coordinates set up by
            // Draw.
            foreach (var rail in Rails)
                rail.Draw(drawer);
        }

        protected void DrawRows(Foundation.Drawing.IDrawer drawer)
        {
            // Each row is drawn after the widths of the rows before it. The saved state is
            // restored afterwards so the later dimension drawing starts again at the origin.
            drawer.Save();
            foreach (var row in Rows)
            {
                row.Draw(drawer);
                drawer.Translate(row.Rectangle.Width, 0);
            }
            drawer.Restore();
        }

        protected void DrawWarning(Foundation.Drawing.IDrawer drawer)
        {
            // The warning appears only when the flag is on and no racking supplier is chosen.
            if (!ShowRackingNotIncluded) return;

            if (WizardInfo.RackingSupplier == Dalmeto.RackingSupplierEnum.None)
            {
                // The text is drawn in 32-point red at alpha 100, so it shows through as
                // translucent, and is centred on the product rectangle.
                drawer.SetFont("Arial", 32, global::MoDraw.Color.FromArgb(100, global::MoDraw.Color.Red));
                drawer.DrawString("Racking not Included", Rectangle.Width / 2, Rectangle.Height / 2);
            }
        }

        protected void DrawZone(Foundation.Drawing.IDrawer drawer)
        {
            var zone = Zone;
            drawer.Save();
            drawer.SetPenStyle(Foundation.Drawing.PenStyle.DOT);

            // Draw has already translated to the product origin, so the zone is drawn offset by
            // its difference from the rectangle: 30 above, with the dotted pen.
            drawer.DrawRectangle(zone.X - Rectangle.X, zone.Y - Rectangle.Y, zone.Width, zone.Height);

            drawer.Restore();
        }

        /// <summary>
        /// Opens the editor of the first selected row in list order, whichever kind of row it is,
        /// then refreshes the app. Any other selected rows are left alone.
        /// </summary>
        protected void EditAisles()
        {
            foreach (var row in Rows)
            {
                if (!row.Selected) continue;
                row.Edit();
                global::MoDraw.MoDrawApp.Update();
                break;
            }
        }

        /// <summary>
        /// Same behaviour as EditAisles: only the first selected row is edited.
        /// </summary>
        protected void EditCarriages()
        {
            foreach (var row in Rows)
            {
                if (!row.Selected) continue;
                row.Edit();
                global::MoDraw.MoDrawApp.Update();
                break;
            }
        }

        /// <summary>
        /// Opens the properties form and refreshes the app whether or not the form was confirmed.
        /// </summary>
        protected void EditSafeRAK()
        {
            Edit();
            global::MoDraw.MoDrawApp.Update();
        }

        protected double GetBeamsWeight(MobileCarriage mobileCarriage)
        {
            var count = 0.0;
            foreach (var section in mobileCarriage.Sections)
            {
                // Per section the beam count is 2 × pallets per bay, doubled for tandem. Example:
                // 5 pallets, no tandem and a length of 96 give 10 × 36.1666 ≈ 361.67.
                var quantity = (mobileCarriage.Tandem2.Value ? 2 : 1) * 2 * PalletsPerBay;
                var s =  quantity* GetBeamWeight(section.Length);
                count += s;
            }

            return count;
        }

        protected static double GetBeamWeight(double length)
        {
            // A linear function of beam length: 96 gives 0.347222 × 96 + 2.833333 ≈ 36.17.
            return 0.347222 * length + 2.833333;
        }

        protected double GetFramesWeight(MobileCarriage mobileCarriage)
        {
            // One frame more than there are sections, doubled for tandem; 3 tandem sections give 8
            // frames.
            var quantity = mobileCarriage.Sections.Count + 1;
            var width = mobileCarriage.CarriageWidth2.Value;
            var height = RackingHeight;
            if (mobileCarriage.Tandem2.Value)
                quantity *= 2;

            return quantity * GetFrameWeight(width, height);
        }

        protected static double GetFrameWeight(double width, double height)
        {
            // The result depends on height alone. A height of 108 gives 0.782066 × 108 + 1.441805
            // ≈ 85.90, so 8 such frames weigh about 687.2.
            return 0.782066 * height + 1.441805;
        }

        protected List<Row> GetSelectedAisles()
        {
            // Lists selected rows that are aisles; GetCommands checks whether it is empty.
            return Rows.Where(row => row.Selected && row is Aisle).ToList();
        }

        protected List<Row> GetSelectedCarriages()
        {
            return Rows.Where(row => row.Selected && row is Carriage).ToList();
        }

        protected void RenderRails(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetColor(global::MoDraw.Color.Black);
            foreach (var section in Sections)
            {
                // One thin bar per section boundary, spanning the product width. The drawer steps
                // along y by each section's FullLength, and the final bar after the loop closes
                // the last section, so N sections give N+1 bars.
                drawer.DrawCube(0, -0.2f, 0, Rectangle.Width, 4 * 0.1f, 0.2f);
                drawer.Translate(0, section.FullLength, 0);
            }
            drawer.DrawCube(0, -0.2f, 0, Rectangle.Width, 4 * 0.1f, 0.2f);
            drawer.Restore();
        }

        protected void RenderRows(Foundation.Drawing3D.IDrawer3D drawer)
        {
            // Rows are rendered edge to edge along x, each moved by the widths of the rows before
            // it.
            drawer.Save();
            foreach (var row in Rows)
            {
                row.Render(drawer);
                drawer.Translate(row.Rectangle.Width, 0, 0);
            }
            drawer.Restore();
        }

        public List<MobileCarriage> GetMobileCarriages60()
        {
            // Returns the same list as GetMobileCarriages, rebuilt from Rows on each call.
            return Rows.OfType<MobileCarriage>().Select(row => row).ToList();
        }

        /// <summary>
        /// Extends the last cable path from its current end to a fixed finish point right of the
        /// layout. Five mobile saddles are drawn evenly across that stretch with the cable sagging
        /// between them, then the path drops down and runs to the finish and a new path is started.
        /// </summary>
        private void DrawFrontExtraMultipath(Foundation.Drawing.IDrawer drawer, Foundation.Drawing.MultipleDrawingPath multiPath)
        {
            double sectionWidth = GetWidth();
            var festoonLength = 54 + sectionWidth + 18;

            // The finish lies 38 beyond the festoon length, at a height of 70.
            var finish = new Foundation.Drawing.Vector2(festoonLength + 38, 70);

            var finalStretch = finish.X - multiPath.Last.X;
            var margin = finalStretch*0.05;
            // The stretch is trimmed by a 5% margin at each end and split into five spans.
            // Example: a stretch of 100 gives a margin of 5, a span of 18, and a first saddle 5 +
            // 9 = 14 past the path's end.
            var span = (finalStretch-margin*2) / 5;
            var fixeSaddlePos = multiPath.Last.X +margin+ span / 2;
            // The first saddle point is raised 34.75 above the path's current end.
            multiPath.Add(new Foundation.Drawing.Vector2(fixeSaddlePos,  multiPath.Last.Y + 34.75));
            // Four saddles are drawn in the loop and the fifth after it. Each saddle is drawn 2.85
            // above the current path end.
            for (var i = 0; i < 5-1; i++)
            {
                drawer.Save();
                var fixeSaddle = new FestoonSaddleMobile();
                drawer.Translate(multiPath.Last.X, multiPath.Last.Y + 2.85);
                fixeSaddle.DrawFront(drawer);
                // Each span adds a point half a span on with a y value 24 less, then returns to
                // the saddle height another half span on, so saddles are one span apart.
                multiPath.Add(new Foundation.Drawing.Vector2(multiPath.Last.X + span / 2, multiPath.Last.Y-24));
                multiPath.Add(new Foundation.Drawing.Vector2(multiPath.Last.X + span / 2, multiPath.Last.Y+24));
                drawer.Restore();
            }
            drawer.Save();
            var lastFixeSaddle = new FestoonSaddleMobile();
            drawer.Translate(multiPath.Last.X, multiPath.Last.Y + 2.85);
            lastFixeSaddle.DrawFront(drawer);
            drawer.Restore();
            // After the last saddle the path moves to x = festoon length + 41 at racking height +
            // 50, drops to 70, and then runs back to the finish point 3 to the left.
            multiPath.Add(new Foundation.Drawing.Vector2(festoonLength + 41, RackingHeight + 50));
            multiPath.Add(new Foundation.Drawing.Vector2(festoonLength + 41, 70));
            multiPath.Add(finish);
            // Starting a new path means points added later do not connect to this route.
            multiPath.NewPath();
        }

        protected static void DrawFrontPowerBox60(Foundation.Drawing.IDrawer drawer)
        {
            // Draws the box 36 above the current origin inside saved state, then adds its label
            // outside that state but anchored at the same height, so the caller's position is
            // unchanged.
            var powerbox = new PowerBox();
            drawer.Save();
            drawer.Translate(0, 36);
            powerbox.DrawFront(drawer);
            drawer.Restore();
            drawer.DrawComment(0, 36, -24, -48, "POWER BOX");
        }
    }
}
