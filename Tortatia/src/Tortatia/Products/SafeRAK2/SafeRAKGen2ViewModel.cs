/*
 * Holds the settings of a SafeRAK Gen2 wizard as DataViewModel entries, each with a value, title,
 * visibility and choice list, and copies them to and from a WizardInfo through Load and Save. The
 * constructor sets defaults, then InitializeChoices fills every choice list, and then
 * InitializeEvents attaches ValueChanged handlers that keep dependent entries in step. The racking
 * supplier switches which racking fields are visible, and connector and beam type narrow the frame
 * and beam size lists. Frame, beam, width, height and level changes rewrite the capacity texts.
 * Several lists depend on the current supplier and safety bar type, and on the IsISC and
 * IsTortatia client checks, so the handlers rebuild them instead of building them once.
 */
using System.Collections.Generic;
using System.Linq;
using Tortatia.Products.Shared;

namespace Tortatia.Products.SafeRAK2
{
    public class SafeRAKGen2ViewModel
    {
        /// <summary>
        /// Defaults to Embedded, and GetRailTypes offers only Embedded and Seismic.
        /// </summary>
        public DataViewModel<Rail.RailTypeEnum> RailType { get; set; }
        public DataViewModel<bool> NoGrout { get; set; }
        public DataViewModel<int> QuantityOfCarriages { get; set; }
        /// <summary>
        /// Titled as bays. Its range depends on IsISC: 1 to 20, or 1 to 11 otherwise.
        /// </summary>
        public DataViewModel<int> QuantityOfSections { get; set; }
        /// <summary>
        /// The default of 12 lies in both flue spacer ranges, 6 to 12 and 6 to 18. The value 0 is
        /// the cantilever-only entry.
        /// </summary>
        public DataViewModel<double> FlueSpacer { get; set; }
        public DataViewModel<bool> Tandem { get; set; }
        public DataViewModel<bool> DualAccess { get; set; }
        public DataViewModel<int> QuantityOfAisles { get; set; }
        public DataViewModel<double> AisleWidth { get; set; }
        /// <summary>
        /// Drives the visibility switch in InitializeEvents and decides which racking width, depth
        /// and height ranges are offered.
        /// </summary>
        public DataViewModel<Tortatia.Products.Dalmeto.RackingSupplierEnum> RackingSupplier { get; set; }
        /// <summary>
        /// Hidden until the supplier is Tortatia. A change rebuilds the frame type and beam size
        /// lists, because both depend on it.
        /// </summary>
        public DataViewModel<Tortatia.Products.Dalmeto.ConnectorTypeEnum> ConnectorType { get; set; }
        /// <summary>
        /// Its list comes from ConnectorType. A change rewrites FrameMaxMinCapacity and
        /// FrameCapacity.
        /// </summary>
        public DataViewModel<Tortatia.Products.Dalmeto.DalmetoFrameType> FrameType { get; set; }
        /// <summary>
        /// Derived text in the form "max - min lbs". It is rewritten on each FrameType change and
        /// is neither loaded nor saved.
        /// </summary>
        public DataViewModel<string> FrameMaxMinCapacity { get; set; }
        public DataViewModel<Tortatia.Products.Dalmeto.BeamTypeEnum> BeamType { get; set; }
        /// <summary>
        /// Its list comes from both ConnectorType and BeamType, and its value feeds both beam
        /// capacity texts.
        /// </summary>
        public DataViewModel<Tortatia.Products.Dalmeto.BeamSize> BeamSize { get; set; }
        /// <summary>
        /// Derived from the selected beam size's capacity range. It is rewritten when BeamType or
        /// BeamSize changes and is neither loaded nor saved.
        /// </summary>
        public DataViewModel<string> BeamMaxMinCapacity { get; set; }
        /// <summary>
        /// Its value changes which Tortatia width and depth ranges are offered and whether
        /// SafetyBarQuantity is visible.
        /// </summary>
        public DataViewModel<Tortatia.Products.Dalmeto.SafetyBarTypeEnum> SafetyBarType { get; set; }
        public DataViewModel<int> SafetyBarQuantity { get; set; }
        public DataViewModel<Tortatia.Products.Dalmeto.ColorTypeEnum> ColorTypeFrames { get; set; }
        public DataViewModel<Tortatia.Products.Dalmeto.ColorTypeEnum> ColorTypeBeams { get; set; }
        /// <summary>
        /// Visible with the Others supplier. It also feeds the extra length shown in every racking
        /// width label.
        /// </summary>
        public DataViewModel<double> UprightWidth { get; set; }
        public DataViewModel<double> BeamHeight { get; set; }
        public DataViewModel<double> RackingDepth { get; set; }
        public DataViewModel<double> RackingWidth { get; set; }
        /// <summary>
        /// Derived text "Capacity per Beam N lbs" for the current beam size and racking width. It
        /// is neither loaded nor saved.
        /// </summary>
        public DataViewModel<string> BeamCapacity { get; set; }
        public DataViewModel<double> RackingHeight { get; set; }
        /// <summary>
        /// Titled as levels per bay. At 0, GetFrameCapacity treats the whole racking height as one
        /// level.
        /// </summary>
        public DataViewModel<int> PalletsPerBay { get; set; }
        /// <summary>
        /// Derived text "Frame Capacity N lbs" built from the frame type and the level height. It
        /// is neither loaded nor saved.
        /// </summary>
        public DataViewModel<string> FrameCapacity { get; set; }
        /// <summary>
        /// Fixed text. Only its visibility changes, following the supplier, and it is neither
        /// loaded nor saved.
        /// </summary>
        public DataViewModel<string> RackingLoadCapacityReference { get; set; }
        /// <summary>
        /// Unlike the capacity texts, both warnings are copied by Load and Save, so a stored
        /// WizardInfo replaces the wording set here.
        /// </summary>
        public DataViewModel<string> WarningFrameBeam { get; set; }
        public DataViewModel<string> WarningRacking { get; set; }
        public DataViewModel<double> CeilingHeight { get; set; }
        public DataViewModel<bool> ShowRackingNotIncluded { get; set; }
        public DataViewModel<bool> LaserAlignment { get; set; }
        /// <summary>
        /// Set to true and disabled at the end of InitializeEvents. Load still copies the stored
        /// value over it.
        /// </summary>
        public DataViewModel<bool> IndustrialPLC { get; set; }
        public DataViewModel<bool> InAisleEStop { get; set; }
        public DataViewModel<bool> SecurityPerimeter { get; set; }
        /// <summary>
        /// Set to true and disabled at the end of InitializeEvents, and Save writes true for it
        /// whatever this entry holds.
        /// </summary>
        public DataViewModel<bool> AlarmInterface { get; set; }
        public DataViewModel<bool> WebBasedApp { get; set; }
        /// <summary>
        /// -1 is the Default entry of its choice list, and 0 to 4 are explicit counts.
        /// </summary>
        public DataViewModel<int> CurtainPostsCount { get; set; }
        public DataViewModel<bool> SkipValidateSeismicRail { get; set; }
        public DataViewModel<bool> IlluminatedEStops { get; set; }
        /// <summary>
        /// The order here matters: every entry must exist before InitializeChoices runs, because
        /// the choice builders read other entries' values.
        /// </summary>
        public SafeRAKGen2ViewModel()
        {
            RailType = new DataViewModel<Rail.RailTypeEnum>()
            {
                Value = Rail.RailTypeEnum.Embedded,
                Title = "Rail Type",
            };
            NoGrout = new DataViewModel<bool>()
            {
                Value = false,
                Title = "No Grout",
            };
            // No Value is given, so it starts false.
            SkipValidateSeismicRail = new DataViewModel<bool>()
            {
                Title = "Ignore Seismic Rail Validation",
            };
            QuantityOfCarriages = new DataViewModel<int>()
            {
                Value = 5,
                Title = "Quantity of Carriages",
            };
            QuantityOfSections = new DataViewModel<int>()
            {
                Value = 4,
                Title = "Quantity of Bays",
            };
            // Only the title and default are set here; the list built later decides the range,
            // including the cantilever entry at 0.
            FlueSpacer = new DataViewModel<double>()
            {
                Value = 12,
                Title = "Flue Spacer",
            };
            Tandem = new DataViewModel<bool>()
            {
                Value = true,
                Title = "Back-to-Back",
            };
            DualAccess = new DataViewModel<bool>()
            {
                Value = false,
                Title = "Dual Access",
            };
            QuantityOfAisles = new DataViewModel<int>()
            {
                Value = 1,
                Title = "Quantity of Aisles",
            };
            // 156 lies on the 6-inch aisle grid starting at 60, so it appears in both the plain
            // and the extended aisle list.
            AisleWidth = new DataViewModel<double>()
            {
                Value = 156,
                Title = "Aisle Width",
            };
            // No Value is given, so the supplier starts at the enum's default member. The Dalmeto
            // fields below start hidden and UprightWidth and BeamHeight start visible, which
            // matches the layout set by the handler's Others branch.
            RackingSupplier = new DataViewModel<Tortatia.Products.Dalmeto.RackingSupplierEnum>
            {
                Title = "Racking Supplier",
            };
            ConnectorType = new DataViewModel<Tortatia.Products.Dalmeto.ConnectorTypeEnum>
            {
                Title = "Connector Type",
                Value = Tortatia.Products.Dalmeto.ConnectorTypeEnum.Redirack,
                Visible = false,
            };
            // The starting frame is the first entry of the Redirack frame list, which matches the
            // Redirack connector default above.
            FrameType = new DataViewModel<Tortatia.Products.Dalmeto.DalmetoFrameType>()
            {
                Title = "Frame Type",
                Value = Tortatia.Products.Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA,
                Visible = false,
            };
            // The starting text is fixed. The constructor never computes it from the default
            // frame; only a later FrameType change recomputes it.
            FrameMaxMinCapacity = new DataViewModel<string>()
            {
                Value = "24000 - 12800 lbs",
                Visible = false,
            };
            BeamType = new DataViewModel<Tortatia.Products.Dalmeto.BeamTypeEnum>()
            {
                Title = "Beam Type",
                Value = Tortatia.Products.Dalmeto.BeamTypeEnum.Box,
                Visible = false,
            };
            // The starting size is the first entry of the Redirack box-beam list, which matches
            // the Redirack and Box defaults.
            BeamSize = new DataViewModel<Tortatia.Products.Dalmeto.BeamSize>()
            {
                Title = "Beam Size",
                Value = Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_2_H,
                Visible = false,
            };
            BeamMaxMinCapacity = new DataViewModel<string>()
            {
                Value = "3590 - 600 lbs",
                Visible = false,
            };
            SafetyBarType = new DataViewModel<Tortatia.Products.Dalmeto.SafetyBarTypeEnum>()
            {
                Title = "Safety Bar Type",
                Value = Tortatia.Products.Dalmeto.SafetyBarTypeEnum.SafetyBar,
                Visible = false,
            };
            // The default of 2 lies in the 0 to 20 list built by GetSafetyBarQuantityChoices.
            SafetyBarQuantity = new DataViewModel<int>()
            {
                Title = "Safety Bars per Level",
                Value = 2,
                Visible = false,
            };
            ColorTypeBeams = new DataViewModel<Tortatia.Products.Dalmeto.ColorTypeEnum>()
            {
                Title = "Color Beams",
                Value = Tortatia.Products.Dalmeto.ColorTypeEnum.LightGray,
                Visible = false,
            };
            ColorTypeFrames = new DataViewModel<Tortatia.Products.Dalmeto.ColorTypeEnum>()
            {
                Title = "Color Frames",
                Value = Tortatia.Products.Dalmeto.ColorTypeEnum.LightGray,
                Visible = false,
            };
            // Upright width and beam height start visible because the supplier-specific Dalmeto
            // fields stay hidden until the supplier becomes Tortatia.
            UprightWidth = new DataViewModel<double>()
            {
                Title = "Upright Width",
                Value = 3,
                Visible = true,
            };
            BeamHeight = new DataViewModel<double>()
            {
                Title = "Beam Height",
                Value = 2,
                Visible = true,
            };
            // 36 is the lowest entry in both Tortatia depth ranges and also lies in the 30-based
            // ranges used otherwise.
            RackingDepth = new DataViewModel<double>()
            {
                Value = 36,
                Title = "Racking Depth",
            };
            // 72 is on the Tortatia safety-bar grid (60 plus two 6-inch steps) and inside the 36
            // to 148 and 36 to 205 ranges.
            RackingWidth = new DataViewModel<double>()
            {
                Value = 72,
                Title = "Racking Width",
            };
            // Fixed starting text, replaced by the handlers when BeamType, BeamSize or
            // RackingWidth changes.
            BeamCapacity = new DataViewModel<string>()
            {
                Value = "Capacity per Beam 2480 lbs",
                Visible = false,
            };
            // 108 is 60 plus four 12-inch steps, so it is on the Tortatia height grid, and it also
            // lies inside 76 to 240.
            RackingHeight = new DataViewModel<double>()
            {
                Value = 108,
                Title = "Racking Height",
            };
            // 0 is the first entry of the 0 to 10 list and makes GetFrameCapacity use the whole
            // racking height as one level.
            PalletsPerBay = new DataViewModel<int>()
            {
                Value = 0,
                Title = "Levels Per Bay",
            };
            FrameCapacity = new DataViewModel<string>()
            {
                Value = "Frame Capacity 24000 lbs",
                Visible = false,
            };
            RackingLoadCapacityReference = new DataViewModel<string>()
            {
                Title = "Warning",
                Value = "Refer to TDS M01.165.012 for Racking Load Capacity",
                Visible = false,
            };
            WarningFrameBeam = new DataViewModel<string>()
            {
                Title = "Warning",
                Value = "YOU MUST CONTACT TORTATIA TO VALIDATE FRAME AND BEAM CAPACITIES BEFORE SENDING ANY PURCHASE ORDER.",
                Visible = false,
            };
            WarningRacking = new DataViewModel<string>()
            {
                Title = "Warning",
                Value = "RACKING PRICING IS BUDGETARY. PLEASE CONTACT TORTATIA BEFORE SENDING ANY PURCHASE ORDER.",
                Visible = false,
            };
            // 120 lies inside the 72 to 540 ceiling range built by GetCeilingHeight.
            CeilingHeight = new DataViewModel<double>()
            {
                Value = 120,
                Title = "Ceiling Height",
            };
            ShowRackingNotIncluded = new DataViewModel<bool>()
            {
                Value = true,
                Title = "Show Racking Not Included",
            };
            LaserAlignment = new DataViewModel<bool>()
            {
                Value = false,
                Title = "SICK Laser Alignment Kit",
            };
            IndustrialPLC = new DataViewModel<bool>()
            {
                Value = true,
                Title = "Industrial PLC on every mobile",
            };
            InAisleEStop = new DataViewModel<bool>()
            {
                Value = false,
                Title = "In-Aisle E-Stop Kit",
            };
            SecurityPerimeter = new DataViewModel<bool>()
            {
                Value = false,
                Title = "Security Perimeter",
            };
            AlarmInterface = new DataViewModel<bool>()
            {
                Value = true,
                Title = "Alarm Interface",
            };
            WebBasedApp = new DataViewModel<bool>()
            {
                Value = true,
                Title = "Web-Based App (Windows, Android, Apple)",
            };
            // -1 selects the Default entry of GetCurtainPostsChoices.
            CurtainPostsCount = new DataViewModel<int>()
            {
                Value = -1,
                Title = "Curtain Posts",
            };
            IlluminatedEStops = new DataViewModel<bool>()
            {
                Value = false,
                Title = "Illuminated E-Stops",
            };
            // This call must follow the initializers. The builders read RackingSupplier,
            // SafetyBarType, ConnectorType, BeamType, UprightWidth and FrameType, and any entry
            // still unset would be a null dereference. Running it before InitializeEvents also
            // means no handler reacts to these first lists.
            InitializeChoices();
            // Handlers are attached last, so the defaults above never trigger recomputation, and
            // the derived capacity texts keep their fixed starting strings until a watched value
            // changes.
            InitializeEvents();
        }
        /// <summary>
        /// Copies each stored setting into its entry. The derived capacity texts and
        /// RackingLoadCapacityReference are not read; only the handlers rewrite them. If setting
        /// Value raises ValueChanged, the assignment order below decides which values those
        /// handlers see, since RackingSupplier is set before ConnectorType, FrameType, BeamType and
        /// SafetyBarType.
        /// </summary>
        public void Load(WizardInfo system)
        {
            RailType.Value = system.RailType;
            NoGrout.Value = system.NoGrout;
            SkipValidateSeismicRail.Value = system.SkipValidateSeismicRail;
            QuantityOfCarriages.Value = system.QuantityOfCarriages;
            QuantityOfSections.Value = system.QuantityOfSections;
            FlueSpacer.Value = system.FlueSpacer;
            Tandem.Value = system.Tandem;
            DualAccess.Value = system.DualAccess;
            QuantityOfAisles.Value = system.QuantityOfAisles;
            AisleWidth.Value = system.AisleWidth;
            RackingSupplier.Value = system.RackingSupplier;
            ConnectorType.Value = system.ConnectorType;
            FrameType.Value = system.FrameType;
            BeamType.Value = system.BeamType;
            BeamSize.Value = system.BeamSize;
            SafetyBarType.Value = system.SafetyBarType;
            SafetyBarQuantity.Value = system.SafetyBarQuantity;
            ColorTypeBeams.Value = system.ColorTypeBeams;
            ColorTypeFrames.Value = system.ColorTypeFrames;
            UprightWidth.Value = system.UprightWidth;
            BeamHeight.Value = system.BeamHeight;
            RackingDepth.Value = system.RackingDepth;
            RackingWidth.Value = system.RackingWidth;
            RackingHeight.Value = system.RackingHeight;
            PalletsPerBay.Value = system.PalletsPerBay;
            WarningFrameBeam.Value = system.WarningFrameBeam;
            WarningRacking.Value = system.WarningRacking;
            CeilingHeight.Value = system.CeilingHeight;
            ShowRackingNotIncluded.Value = system.ShowRackingNotIncluded;
            LaserAlignment.Value = system.LaserAlignment;
            // This replaces the true set in InitializeEvents with the stored value, while Enabled
            // stays false.
            IndustrialPLC.Value = system.IndustrialPLC;
            InAisleEStop.Value = system.InAisleEStop;
            SecurityPerimeter.Value = system.SecurityPerimeter;
            AlarmInterface.Value = system.AlarmInterface;
            // The web app flag is stored in WizardInfo under EPulseMobile.
            WebBasedApp.Value = system.EPulseMobile;
            CurtainPostsCount.Value = system.CurtainPostsCount;
            IlluminatedEStops.Value = system.IlluminatedEStops;
        }
        /// <summary>
        /// Writes the entries back into the given WizardInfo. The derived capacity texts are not
        /// written, and AlarmInterface and LadderSecurityKeyswitch get fixed values instead of
        /// entry values.
        /// </summary>
        public void Save(WizardInfo system)
        {
            system.RailType = RailType.Value;
            system.NoGrout = NoGrout.Value;
            system.SkipValidateSeismicRail = SkipValidateSeismicRail.Value;
            system.QuantityOfCarriages = QuantityOfCarriages.Value;
            system.QuantityOfSections = QuantityOfSections.Value;
            system.FlueSpacer = FlueSpacer.Value;
            system.Tandem = Tandem.Value;
            system.DualAccess = DualAccess.Value;
            system.QuantityOfAisles = QuantityOfAisles.Value;
            system.AisleWidth = AisleWidth.Value;
            system.RackingSupplier = RackingSupplier.Value;
            system.ConnectorType = ConnectorType.Value;
            system.FrameType = FrameType.Value;
            system.BeamType = BeamType.Value;
            system.BeamSize = BeamSize.Value;
            system.SafetyBarType = SafetyBarType.Value;
            system.SafetyBarQuantity = SafetyBarQuantity.Value;
            system.ColorTypeBeams = ColorTypeBeams.Value;
            system.ColorTypeFrames = ColorTypeFrames.Value;
            system.UprightWidth = UprightWidth.Value;
            system.BeamHeight = BeamHeight.Value;
            system.RackingDepth = RackingDepth.Value;
            system.RackingWidth = RackingWidth.Value;
            system.RackingHeight = RackingHeight.Value;
            system.PalletsPerBay = PalletsPerBay.Value;
            system.WarningFrameBeam = WarningFrameBeam.Value;
            system.WarningRacking = WarningRacking.Value;
            system.CeilingHeight = CeilingHeight.Value;
            system.ShowRackingNotIncluded = ShowRackingNotIncluded.Value;
            system.LaserAlignment = LaserAlignment.Value;
            system.IndustrialPLC = IndustrialPLC.Value;
            system.InAisleEStop = InAisleEStop.Value;
            system.SecurityPerimeter = SecurityPerimeter.Value;
            // Always written as true, whatever AlarmInterface.Value holds.
            system.AlarmInterface = true;
            // Uses the same EPulseMobile field that Load reads into WebBasedApp, so the round trip
            // keeps the flag.
            system.EPulseMobile = WebBasedApp.Value;
            // No entry controls this field, so every save writes it as false.
            system.LadderSecurityKeyswitch = false;
            system.CurtainPostsCount = CurtainPostsCount.Value;
            system.IlluminatedEStops = IlluminatedEStops.Value;
        }
        /// <summary>
        /// Fills each entry's list from the current state. The racking depth, width and height
        /// lists and the frame type and beam size lists reflect the supplier, safety bar, connector
        /// and beam type values at the moment of the call. Carriages and aisles run 1 to 50, and
        /// levels per bay 0 to 10.
        /// </summary>
        public void InitializeChoices()
        {
            RailType.SetChoices(GetRailTypes());
            RackingSupplier.SetChoices(GetRackingSuppliers());
            QuantityOfCarriages.SetChoices(ChoiceHelper.GetIntegerChoices(1, 50));
            QuantityOfSections.SetChoices(GetChoicesQuantityOfSections());
            FlueSpacer.SetChoices(GetChoicesFlueSpacer());
            QuantityOfAisles.SetChoices(ChoiceHelper.GetIntegerChoices(1, 50));
            AisleWidth.SetChoices(GetChoicesAisleWidth());
            RackingDepth.SetChoices(GetChoicesRackingDepth());
            // Building the width list calls GetChoicesNominalRackingWidth once per entry, so
            // UprightWidth, ConnectorType and FrameType must already hold values here.
            RackingWidth.SetChoices(GetChoicesRackingWidth());
            RackingHeight.SetChoices(GetChoicesRackingHeight());
            PalletsPerBay.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            CeilingHeight.SetChoices(GetCeilingHeight());
            CurtainPostsCount.SetChoices(GetCurtainPostsChoices());
            ConnectorType.SetChoices(GetConnectorTypes());
            BeamType.SetChoices(GetBeamTypes());
            FrameType.SetChoices(GetFrameTypesChoices());
            BeamSize.SetChoices(GetBeamSizesChoices());
            SafetyBarType.SetChoices(GetSafetyBarTypes());
            SafetyBarQuantity.SetChoices(GetSafetyBarQuantityChoices());
            // Frames and beams get separate lists with the same three colours.
            ColorTypeFrames.SetChoices(GetColorTypes());
            ColorTypeBeams.SetChoices(GetColorTypes());
            UprightWidth.SetChoices(GetUprightWidthChoices());
            BeamHeight.SetChoices(GetBeamHeightChoices());
        }
        /// <summary>
        /// Handlers are added with +=, so each call attaches another copy of every handler; the
        /// constructor calls this method once. The chain runs one way: supplier and safety bar type
        /// rebuild the racking size lists, connector and beam type rebuild the part lists, and the
        /// selected parts and sizes drive the capacity texts.
        /// </summary>
        public void InitializeEvents()
        {
            // Switches between the two racking layouts. Tortatia shows the connector, frame, beam,
            // safety bar and colour entries along with the capacity texts and warnings, and hides
            // UprightWidth and BeamHeight. Others does the reverse. Both branches rebuild the
            // depth, width and height lists because those depend on the supplier. Any other
            // supplier value leaves everything unchanged.
            RackingSupplier.ValueChanged += () =>
            {
                switch (RackingSupplier.Value)
                {

                    case Tortatia.Products.Dalmeto.RackingSupplierEnum.Tortatia:
                        ConnectorType.Visible = true;
                        FrameType.Visible = true;
                        FrameMaxMinCapacity.Visible = true;
                        BeamType.Visible = true;
                        BeamSize.Visible = true;
                        BeamMaxMinCapacity.Visible = true;
                        SafetyBarType.Visible = true;
                        SafetyBarQuantity.Visible = true;
                        ColorTypeFrames.Visible = true;
                        ColorTypeBeams.Visible = true;
                        UprightWidth.Visible = false;
                        BeamHeight.Visible = false;
                        // These builders read RackingSupplier, which already holds the new value
                        // inside this handler, so the lists match the branch taken.
                        RackingDepth.SetChoices(GetChoicesRackingDepth());
                        RackingWidth.SetChoices(GetChoicesRackingWidth());
                        BeamCapacity.Visible = true;
                        RackingHeight.SetChoices(GetChoicesRackingHeight());
                        FrameCapacity.Visible = true;
                        RackingLoadCapacityReference.Visible = true;
                        WarningFrameBeam.Visible = true;
                        WarningRacking.Visible = true;
                        return;
                    case Tortatia.Products.Dalmeto.RackingSupplierEnum.Others:
                        UprightWidth.Visible = true;
                        BeamHeight.Visible = true;
                        ConnectorType.Visible = false;
                        FrameType.Visible = false;
                        FrameMaxMinCapacity.Visible = false;
                        BeamType.Visible = false;
                        BeamSize.Visible = false;
                        BeamMaxMinCapacity.Visible = false;
                        SafetyBarType.Visible = false;
                        SafetyBarQuantity.Visible = false;
                        ColorTypeFrames.Visible = false;
                        ColorTypeBeams.Visible = false;
                        RackingDepth.SetChoices(GetChoicesRackingDepth());
                        RackingWidth.SetChoices(GetChoicesRackingWidth());
                        BeamCapacity.Visible = false;
                        RackingHeight.SetChoices(GetChoicesRackingHeight());
                        FrameCapacity.Visible = false;
                        RackingLoadCapacityReference.Visible = false;
                        WarningFrameBeam.Visible = false;
                        WarningRacking.Visible = false;
                        break;
                }
            };
            // Frame types and beam sizes are both connector-specific; for example, Teardrop
            // narrows the frame list to one welded frame. The capacity texts are not rewritten in
            // this handler.
            ConnectorType.ValueChanged += () =>
            {
                FrameType.SetChoices(GetFrameTypesChoices());
                BeamSize.SetChoices(GetBeamSizesChoices());
            };
            FrameType.ValueChanged += () =>
            {
                // The maximum comes first and the minimum second. FrameCapacity is refreshed too
                // because it also depends on the frame type.
                FrameMaxMinCapacity.Value = string.Format("{0} - {1} lbs", FrameType.Value.GetMaximumCapacity(), FrameType.Value.GetMinimumCapacity());
                FrameCapacity.Value = "Frame Capacity " + GetFrameCapacity() + " lbs";
            };
            BeamType.ValueChanged += () =>
            {
                // The size list is rebuilt before the texts are read, so both texts use whatever
                // BeamSize holds after the rebuild.
                BeamSize.SetChoices(GetBeamSizesChoices());
                BeamMaxMinCapacity.Value = BeamSize.Value.GetCapacityRangeDescription();
                BeamCapacity.Value = "Capacity per Beam " + GetBeamCapacity(RackingWidth.Value) + " lbs";
            };
            BeamSize.ValueChanged += () =>
            {
                // Both beam texts depend on the size, and the width is read from RackingWidth as
                // it stands now.
                BeamMaxMinCapacity.Value = BeamSize.Value.GetCapacityRangeDescription();
                BeamCapacity.Value = "Capacity per Beam " + GetBeamCapacity(RackingWidth.Value) + " lbs";
            };
            // Recomputes the beam capacity text for the current width whenever the width changes.
            RackingWidth.ValueChanged += () =>
            {
                BeamCapacity.Value = "Capacity per Beam " + GetBeamCapacity(RackingWidth.Value) + " lbs";
            };
            RackingHeight.ValueChanged += () =>
            {
                // Level height is racking height divided by the number of levels, so both
                // RackingHeight and PalletsPerBay changes refresh the frame text.
                FrameCapacity.Value = "Frame Capacity " + GetFrameCapacity() + " lbs";
            };
            PalletsPerBay.ValueChanged += () =>
            {
                FrameCapacity.Value = "Frame Capacity " + GetFrameCapacity() + " lbs";
            };
            SafetyBarType.ValueChanged += () =>
            {
                // Rebuilds all three racking size lists. Under the Tortatia supplier, the width
                // and depth ranges differ by safety bar type.
                RackingDepth.SetChoices(GetChoicesRackingDepth());
                RackingWidth.SetChoices(GetChoicesRackingWidth());
                RackingHeight.SetChoices(GetChoicesRackingHeight());
                // Only these two values touch SafetyBarQuantity's visibility; any other value
                // leaves it as it was.
                switch (SafetyBarType.Value)
                {
                    case Tortatia.Products.Dalmeto.SafetyBarTypeEnum.SafetyBar:
                        SafetyBarQuantity.Visible = true;
                        break;
                    case Tortatia.Products.Dalmeto.SafetyBarTypeEnum.WaterfallFlareWireMeshDecking:
                        SafetyBarQuantity.Visible = false;
                        break;
                }
            };
            // Both entries are fixed to true and disabled here, after the handlers are attached,
            // instead of in the constructor's initializers.
            IndustrialPLC.Value = true;
            IndustrialPLC.Enabled = false;
            AlarmInterface.Value = true;
            AlarmInterface.Enabled = false;
        }
        /// <summary>
        /// Embedded, the default, is listed first.
        /// </summary>
        protected virtual IList<Choice<Rail.RailTypeEnum>> GetRailTypes()
        {
            return new List<Choice<Rail.RailTypeEnum>>()
            {
                new Choice<Rail.RailTypeEnum>(Rail.RailTypeEnum.Embedded, "Embedded"),
                new Choice<Rail.RailTypeEnum>(Rail.RailTypeEnum.Seismic, "Seismic"),
            };
        }
        /// <summary>
        /// Others is listed before Tortatia. These are the two values the supplier handler has
        /// branches for.
        /// </summary>
        protected virtual IList<Choice<Tortatia.Products.Dalmeto.RackingSupplierEnum>> GetRackingSuppliers()
        {
            return new List<Choice<Tortatia.Products.Dalmeto.RackingSupplierEnum>>()
            {
                new Choice<Tortatia.Products.Dalmeto.RackingSupplierEnum>(Tortatia.Products.Dalmeto.RackingSupplierEnum.Others, "Others"),
                new Choice<Tortatia.Products.Dalmeto.RackingSupplierEnum>(Tortatia.Products.Dalmeto.RackingSupplierEnum.Tortatia, "Tortatia"),
            };
        }
        /// <summary>
        /// These are the two connector values that GetFrameTypesChoices and GetBeamSizesChoices
        /// have lists for.
        /// </summary>
        protected virtual IList<Choice<Tortatia.Products.Dalmeto.ConnectorTypeEnum>> GetConnectorTypes()
        {
            return new List<Choice<Tortatia.Products.Dalmeto.ConnectorTypeEnum>>()
            {
                new Choice<Tortatia.Products.Dalmeto.ConnectorTypeEnum>(Tortatia.Products.Dalmeto.ConnectorTypeEnum.Redirack, "Redirack"),
                new Choice<Tortatia.Products.Dalmeto.ConnectorTypeEnum>(Tortatia.Products.Dalmeto.ConnectorTypeEnum.Teardrop, "Teardrop"),
            };
        }
        /// <summary>
        /// Box and Step are the two beam types GetBeamSizesChoices has sizes for.
        /// </summary>
        protected virtual IList<Choice<Tortatia.Products.Dalmeto.BeamTypeEnum>> GetBeamTypes()
        {
            return new List<Choice<Tortatia.Products.Dalmeto.BeamTypeEnum>>()
            {
                new Choice<Tortatia.Products.Dalmeto.BeamTypeEnum>(Tortatia.Products.Dalmeto.BeamTypeEnum.Box, "Box Beam"),
                new Choice<Tortatia.Products.Dalmeto.BeamTypeEnum>(Tortatia.Products.Dalmeto.BeamTypeEnum.Step, "Step Beam")
            };
        }

        /// <summary>
        /// The first label comes from the enum member's name, and the second is written out in
        /// full.
        /// </summary>
        protected virtual IList<Choice<Tortatia.Products.Dalmeto.SafetyBarTypeEnum>> GetSafetyBarTypes()
        {
            return new List<Choice<Tortatia.Products.Dalmeto.SafetyBarTypeEnum>>
            {
                new Choice<Tortatia.Products.Dalmeto.SafetyBarTypeEnum>(Tortatia.Products.Dalmeto.SafetyBarTypeEnum.SafetyBar, Tortatia.Products.Dalmeto.SafetyBarTypeEnum.SafetyBar.ToString()),
                new Choice<Tortatia.Products.Dalmeto.SafetyBarTypeEnum>(Tortatia.Products.Dalmeto.SafetyBarTypeEnum.WaterfallFlareWireMeshDecking, "Waterfall Flare Wire Mesh Decking")
            };
        }
        /// <summary>
        /// Takes 0 to 20 from ChoiceHelper and relabels each entry with its plain number, replacing
        /// the helper's description.
        /// </summary>
        protected virtual IList<Choice<int>> GetSafetyBarQuantityChoices()
        {
            List<Choice<int>> safetyBarQuantityChoices = new List<Choice<int>>();
            safetyBarQuantityChoices.AddRange(ChoiceHelper.GetIntegerChoices(0, 20));
            return safetyBarQuantityChoices.Select(choice => new Choice<int>(choice.Value, $"{choice.Value}")).ToList();
        }
        protected virtual IList<Choice<Tortatia.Products.Dalmeto.ColorTypeEnum>> GetColorTypes()
        {
            return new List<Choice<Tortatia.Products.Dalmeto.ColorTypeEnum>>()
            {
                new Choice<Tortatia.Products.Dalmeto.ColorTypeEnum>(Tortatia.Products.Dalmeto.ColorTypeEnum.BlueMercury, "Blue Mercury"),
                new Choice<Tortatia.Products.Dalmeto.ColorTypeEnum>(Tortatia.Products.Dalmeto.ColorTypeEnum.LightGray, "Light Gray"),
                new Choice<Tortatia.Products.Dalmeto.ColorTypeEnum>(Tortatia.Products.Dalmeto.ColorTypeEnum.Orange, "Orange"),
            };
        }
        /// <summary>
        /// Picks sizes from the connector and beam type pair: Redirack box gives 10, Redirack step
        /// 4, Teardrop box 4 and Teardrop step 3, and any other pairing gives an empty list. Sizes
        /// keep the order they were added and are labelled by GetDescription.
        /// </summary>
        protected IList<Choice<Tortatia.Products.Dalmeto.BeamSize>> GetBeamSizesChoices()
        {
            var choices = new List<Tortatia.Products.Dalmeto.BeamSize>();
            switch (ConnectorType.Value)
            {
                case Tortatia.Products.Dalmeto.ConnectorTypeEnum.Redirack:

                    if (BeamType.Value == Tortatia.Products.Dalmeto.BeamTypeEnum.Box)
                    {
                        //Box Beams
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_2_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_2_5_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_3_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_3_5_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_4_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_5_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2__X_4_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2__X_5_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2__X_6_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2__X_7_H);
                    }
                    else if (BeamType.Value == Tortatia.Products.Dalmeto.BeamTypeEnum.Step)
                    {
                        //Step Beams
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2_5__X_3_625_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2_5__X_4_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2_5__X_4_5_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2_5__X_5_H);
                    }

                    break;
                case Tortatia.Products.Dalmeto.ConnectorTypeEnum.Teardrop:
                    if (BeamType.Value == Tortatia.Products.Dalmeto.BeamTypeEnum.Box)
                    {
                        //Box Beams
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_2_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_2_5_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_3_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_1_5__X_3_5_H);
                    }
                    else if (BeamType.Value == Tortatia.Products.Dalmeto.BeamTypeEnum.Step)
                    {
                        //Step Beams
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2_5__X_3_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2_5__X_3_625_H);
                        choices.Add(Tortatia.Products.Dalmeto.BeamSizes.BeamSize_2_5__X_4_H);
                    }
                    break;
            }
            return choices.Select(x => new Choice<Tortatia.Products.Dalmeto.BeamSize>(x, x.GetDescription())).ToList();
        }

        /// <summary>
        /// Every caller in this class passes the current racking width, so the shown capacity
        /// follows the racking width.
        /// </summary>
        public string GetBeamCapacity(double rackingWidth = 0)
        {
            // The selected beam size turns the width into its capacity text. The default argument
            // 0 applies only when a caller leaves the width out.
            return BeamSize.Value.GetCapacityDescription(rackingWidth);
        }

        public string GetFrameCapacity()
        {
            // Level height is the racking height split evenly over the levels. For example, 108 /
            // 4 gives 27. PalletsPerBay defaults to 0 and its choices start at 0; with 0 the whole
            // racking height is one level.
            var levelHeight = PalletsPerBay.Value > 0 ? RackingHeight.Value / PalletsPerBay.Value : RackingHeight.Value;
            // Each caller here puts this result between "Frame Capacity " and " lbs".
            return FrameType.Value.CurrentCapacityDescription(levelHeight);
        }
        /// <summary>
        /// Redirack offers 14 frames (bolted, bolted knock-down and welded), and Teardrop offers
        /// one welded frame. Any other connector value gives an empty list.
        /// </summary>
        protected IList<Choice<Tortatia.Products.Dalmeto.DalmetoFrameType>> GetFrameTypesChoices()
        {
            var choices = new List<Tortatia.Products.Dalmeto.DalmetoFrameType>();
            switch (ConnectorType.Value)
            {
                case Tortatia.Products.Dalmeto.ConnectorTypeEnum.Redirack:
                    //Frames
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA_Knock_Down);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA_Knock_Down);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA_Knock_Down);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA_Knock_Down);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Welded_Frame_3_25_X_2_14GA);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Welded_Frame_3_25_X_2_13GA);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_14GA);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_13GA);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Welded_Frame_4_X_3_13GA);
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Welded_Frame_4_X_3_12GA);
                    break;
                case Tortatia.Products.Dalmeto.ConnectorTypeEnum.Teardrop:
                    // Welded Teardrop
                    choices.Add(Tortatia.Products.Dalmeto.DalmetoFrameTypes.Welded_Frame_3_X_1_625_14GA);
                    break;
            }
            return choices.Select(choice => new Choice<Tortatia.Products.Dalmeto.DalmetoFrameType>(choice, choice.GetDescription())).ToList();
        }
        /// <summary>
        /// Offers 0, labelled cantilever only, followed by 6 to 18 inches in 1-inch steps when
        /// IsTortatia is true, or 6 to 12 otherwise.
        /// </summary>
        protected virtual IList<Choice<double>> GetChoicesFlueSpacer()
        {
            List<global::MoDraw.Choice> choices = new List<global::MoDraw.Choice>()
              {
                  new global::MoDraw.Choice(0d, global::MoDraw.Measure.FormatInches(0) + " (Cantilever Only)"),
              };
            choices.AddRange(MoClient.MoClientAccess.IsTortatia() ? global::MoDraw.Choice.CreateDimensions(6, 18, 1) : global::MoDraw.Choice.CreateDimensions(6, 12, 1));
            // Each MoDraw value is cast to double and keeps its description, which turns the list
            // into the Choice<double> type the entry expects.
            return choices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }
        /// <summary>
        /// Ceiling heights from 72 to 540 come from ChoiceHelper, and each is relabelled with
        /// MoDraw's inch format.
        /// </summary>
        protected virtual IList<Choice<double>> GetCeilingHeight()
        {
            List<global::MoDraw.Choice> choices = new List<global::MoDraw.Choice>();
            foreach (var item in ChoiceHelper.GetDoubleChoices(72, 540))
            {
                choices.Add(new global::MoDraw.Choice(item.Value, global::MoDraw.Measure.FormatInches(item.Value)));
            }

            return choices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }
        /// <summary>
        /// The aisle list runs from 60 to 504 in 6-inch steps. When IsTortatia is true, 122 is added
        /// as well and the list is re-sorted, so it lands between 120 and 126.
        /// </summary>
        protected virtual List<Choice<double>> GetChoicesAisleWidth()
        {
            List<global::MoDraw.Choice> choices = global::MoDraw.Choice.CreateDimensions(60, 504, 6);
            if (!MoClient.MoClientAccess.IsTortatia())
            {
                return choices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
            }
            choices.Add(global::MoDraw.Choice.CreateDimension(122));
            choices = choices.OrderBy(x => x.Value).ToList();
            return choices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }
        /// <summary>
        /// Width ranges by case: Tortatia with decking gives 96 to 144 in 12s, and Tortatia with
        /// safety bars gives 60 to 144 in 6s. Tortatia with any other safety bar value gives no
        /// entries. ISC clients get 36 to 205 and others 36 to 148, both in 1s. The supplier check
        /// comes before IsISC.
        /// </summary>
        public List<Choice<double>> GetChoicesRackingWidth()
        {
            var choices = new List<global::MoDraw.Choice>();

            if (RackingSupplier.Value == Tortatia.Products.Dalmeto.RackingSupplierEnum.Tortatia)
            {
                if (SafetyBarType.Value == Tortatia.Products.Dalmeto.SafetyBarTypeEnum.WaterfallFlareWireMeshDecking)
                {
                    foreach (var item in ChoiceHelper.GetMeasureChoices(96, 144, 12))
                    {
                        choices.Add(new global::MoDraw.Choice((double)item.Value, GetChoicesNominalRackingWidth(item.Value) + "\""));
                    }
                }
                else if (SafetyBarType.Value == Tortatia.Products.Dalmeto.SafetyBarTypeEnum.SafetyBar)
                {
                    foreach (var item in ChoiceHelper.GetMeasureChoices(60, 144, 6))
                    {
                        choices.Add(new global::MoDraw.Choice((double)item.Value, GetChoicesNominalRackingWidth(item.Value) + "\""));
                    }
                }
            }
            else if (global::MoDraw.MoDrawClient.Instance.IsISC)
            {
                foreach (var item in ChoiceHelper.GetMeasureChoices(36, 205, 1))
                {
                    choices.Add(new global::MoDraw.Choice((double)item.Value, GetChoicesNominalRackingWidth(item.Value) + "\""));
                }
            }
            else
            {
                foreach (var item in ChoiceHelper.GetMeasureChoices(36, 148, 1))
                {
                    choices.Add(new global::MoDraw.Choice((double)item.Value, GetChoicesNominalRackingWidth(item.Value) + "\""));
                }
            }

            return choices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// ISC clients get 1 to 20 bays, and others get 1 to 11.
        /// </summary>
        protected virtual IList<Choice<int>> GetChoicesQuantityOfSections()
        {
            return global::MoDraw.MoDrawClient.Instance.IsISC ? ChoiceHelper.GetIntegerChoices(1, 20) : ChoiceHelper.GetIntegerChoices(1, 11);
        }
        /// <summary>
        /// Tortatia with decking gives 36 to 48 in 6s, and with safety bars 36 to 60 in 2s, both
        /// labelled as plain inches. ISC clients get 30 to 220 and others 30 to 60, as 1-inch
        /// MoDraw dimensions. The supplier check comes before IsISC.
        /// </summary>
        protected virtual List<Choice<double>> GetChoicesRackingDepth()
        {
            List<global::MoDraw.Choice> choices = new List<global::MoDraw.Choice>();
            if (RackingSupplier.Value == Tortatia.Products.Dalmeto.RackingSupplierEnum.Tortatia)
            {
                if (SafetyBarType.Value == Tortatia.Products.Dalmeto.SafetyBarTypeEnum.WaterfallFlareWireMeshDecking)
                {
                    foreach (var item in ChoiceHelper.GetMeasureChoices(36, 48, 6))
                    {
                        choices.Add(new global::MoDraw.Choice((double)item.Value, $"{item.Value}\""));
                    }
                }
                else if (SafetyBarType.Value == Tortatia.Products.Dalmeto.SafetyBarTypeEnum.SafetyBar)
                {
                    foreach (var item in ChoiceHelper.GetMeasureChoices(36, 60, 2))
                    {
                        choices.Add(new global::MoDraw.Choice((double)item.Value, $"{item.Value}\""));
                    }
                }
            }
            else if (global::MoDraw.MoDrawClient.Instance.IsISC)
            {
                choices.AddRange(global::MoDraw.Choice.CreateDimensions(30, 220, 1));
            }
            else
            {
                choices.AddRange(global::MoDraw.Choice.CreateDimensions(30, 60, 1));
            }
            return choices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }
        /// <summary>
        /// Under Tortatia only the supplier matters, giving 60 to 288 in 12s. Otherwise ISC clients
        /// get 76 to 420 and others 76 to 240.
        /// </summary>
        protected virtual List<Choice<double>> GetChoicesRackingHeight()
        {
            List<global::MoDraw.Choice> choices = new List<global::MoDraw.Choice>();
            if (RackingSupplier.Value == Tortatia.Products.Dalmeto.RackingSupplierEnum.Tortatia)
            {
                foreach (var item in ChoiceHelper.GetMeasureChoices(60, 288, 12))
                {
                    choices.Add(new global::MoDraw.Choice((double)item.Value, $"{item.Value}\""));
                }
            }
            else if (global::MoDraw.MoDrawClient.Instance.IsISC)
            {
                choices.AddRange(global::MoDraw.Choice.CreateDimensions(76, 420, 1));
            }
            else
            {
                choices.AddRange(global::MoDraw.Choice.CreateDimensions(76, 240, 1));
            }
            return choices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }
        /// <summary>
        /// -1 is the Default entry, and 0 to 4 are literal counts.
        /// </summary>
        protected virtual List<Choice<int>> GetCurtainPostsChoices()
        {
            return new List<global::MoDraw.Choice>()
            {
                new global::MoDraw.Choice(-1, "Default"),
                new global::MoDraw.Choice(0, "0"),
                new global::MoDraw.Choice(1, "1"),
                new global::MoDraw.Choice(2, "2"),
                new global::MoDraw.Choice(3, "3"),
                new global::MoDraw.Choice(4, "4"),
            }.Select(choice => new Choice<int>((int)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// Three upright widths are offered, with the 3.25 entry labelled as a fraction.
        /// </summary>
        protected virtual IList<Choice<double>> GetUprightWidthChoices()
        {
            return new List<global::MoDraw.Choice>
            {
                new global::MoDraw.Choice(3d,    "3\""),
                new global::MoDraw.Choice(3.25,  "3 1/4\""),
                new global::MoDraw.Choice(4d,    "4\""),
            }.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// Offers 2 to 7 in half-inch steps as floats. Halves are exact in binary, so the
        /// conversion to double adds no rounding.
        /// </summary>
        protected virtual IList<Choice<double>> GetBeamHeightChoices()
        {
            var choices = new List<Choice<float>>();

            choices.AddRange(ChoiceHelper.GetMeasureChoices(2, 7, 0.5f));

            return choices.Select(choice => new Choice<double>(choice.Value, $"{choice.Value}\"")).ToList();
        }

        /// <summary>
        /// Builds a throwaway WizardInfo with only the four fields set here and asks
        /// SafeRAKGen2.GetExtraLength for the gap between nominal and actual width. For example,
        /// nominal 72 with an extra length of 3 gives 72" Nominal, 75" Actual. Labels are fixed
        /// when the list is built, so later UprightWidth, ConnectorType or FrameType changes show
        /// up only after the width list is rebuilt.
        /// </summary>
        private string GetChoicesNominalRackingWidth(double nominalValue)
        {
            var extraLength = SafeRAKGen2.GetExtraLength(new WizardInfo
            {
                RackingSupplier = RackingSupplier.Value,
                UprightWidth = UprightWidth.Value,
                ConnectorType = ConnectorType.Value,
                FrameType = FrameType.Value,
            });
            return $"{nominalValue}\" Nominal, {nominalValue + extraLength}\" Actual";
        }
    }
}
