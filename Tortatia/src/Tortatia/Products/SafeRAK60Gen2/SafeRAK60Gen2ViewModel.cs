/*
 * Holds the editable settings of one SafeRAK60Gen2 configuration as titled DataViewModel fields,
 * each with a default value, a visibility flag and, where it is a picker, a list of choices. The
 * constructor builds every field, then fills the pickers, then wires the change handlers, and that
 * order matters because the choice builders and handlers read other fields' current values. Load
 * copies a WizardInfo into the fields and Save writes them back, while the capacity text fields
 * are only derived and are never read from or written to the WizardInfo. The racking supplier,
 * connector type, beam type and safety bar type decide which part pickers are shown and which
 * dimension lists are offered. Frame, beam, width, height and level changes recompute the capacity
 * text shown beside them.
 */
using Tortatia.MoClient;
using Tortatia.Products.Dalmeto;
using Tortatia.Products.Shared;
using MoDraw;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.SafeRAK60Gen2
{
    /// <summary>
    /// Each property is a separate DataViewModel, so a handler attached in InitializeEvents fires
    /// for that one field only, and handlers that need several inputs read the other fields' Value
    /// directly.
    /// </summary>
    public class SafeRAK60Gen2ViewModel
    {
        public DataViewModel<Rail.RailTypeEnum> RailType { get; set; }
        public DataViewModel<bool> NoGrout { get; set; }
        public DataViewModel<bool> SkipValidateSeismicRail { get; set; }
        public DataViewModel<int> QuantityOfCarriages { get; set; }
        public DataViewModel<int> QuantityOfSections { get; set; }
        public DataViewModel<double> FlueSpacer { get; set; }
        public DataViewModel<bool> Tandem { get; set; }
        public DataViewModel<bool> DualAccess { get; set; }
        public DataViewModel<int> QuantityOfAisles { get; set; }
        public DataViewModel<double> AisleWidth { get; set; }
        /// <summary>
        /// Built with no Value, so until Load or the user sets it, the supplier holds the enum's
        /// default value, and the supplier handler has not run for it.
        /// </summary>
        public DataViewModel<RackingSupplierEnum> RackingSupplier { get; set; }
        public DataViewModel<ConnectorTypeEnum> ConnectorType { get; set; }
        public DataViewModel<DalmetoFrameType> FrameType { get; set; }
        /// <summary>
        /// This and the other capacity and warning text fields have no Title; their Value strings
        /// are rebuilt by the change handlers from the selected frame, beam and dimensions.
        /// </summary>
        public DataViewModel<string> FrameMaxMinCapacity { get; set; }
        public DataViewModel<BeamTypeEnum> BeamType { get; set; }
        public DataViewModel<BeamSize> BeamSize { get; set; }
        public DataViewModel<string> BeamMaxMinCapacity { get; set; }
        public DataViewModel<SafetyBarTypeEnum> SafetyBarType { get; set; }
        public DataViewModel<int> SafetyBarQuantity { get; set; }
        public DataViewModel<ColorTypeEnum> ColorTypeFrames { get; set; }
        public DataViewModel<ColorTypeEnum> ColorTypeBeams { get; set; }
        public DataViewModel<double> UprightWidth { get; set; }
        public DataViewModel<double> BeamHeight { get; set; }
        public DataViewModel<double> RackingDepth { get; set; }
        public DataViewModel<double> RackingWidth { get; set; }
        public DataViewModel<string> BeamCapacity { get; set; }
        public DataViewModel<double> RackingHeight { get; set; }
        public DataViewModel<int> PalletsPerBay { get; set; }
        public DataViewModel<string> FrameCapacity { get; set; }
        public DataViewModel<string> RackingLoadCapacityReference { get; set; }
        public DataViewModel<string> WarningFrameBeam { get; set; }
        public DataViewModel<string> WarningRacking { get; set; }
        public DataViewModel<double> CeilingHeight { get; set; }
        public DataViewModel<bool> ShowRackingNotIncluded { get; set; }
        public DataViewModel<bool> LaserAlignment { get; set; }
        public DataViewModel<bool> IndustrialPLC { get; set; }
        public DataViewModel<bool> InAisleEStop { get; set; }
        public DataViewModel<bool> SecurityPerimeter { get; set; }
        public DataViewModel<bool> AlarmInterface { get; set; }
        /// <summary>
        /// Persisted under the WizardInfo name EPulseMobile, not under its own name.
        /// </summary>
        public DataViewModel<bool> WebBasedApp { get; set; }
        /// <summary>
        /// The value -1 is the picker entry labelled "Default"; 0 to 4 are explicit post counts.
        /// </summary>
        public DataViewModel<int> CurtainPostsCount { get; set; }
        public DataViewModel<bool> IlluminatedEStops { get; set; }

        /// <summary>
        /// The initial Visible flags match the Others layout: upright width and beam height are
        /// shown and every Tortatia part picker, capacity text and warning is hidden, because the
        /// supplier handler is not attached yet.
        /// </summary>
        public SafeRAK60Gen2ViewModel()
        {
            RailType = new DataViewModel<Rail.RailTypeEnum> { Title = "Rail Type", Value = Rail.RailTypeEnum.Embedded };
            NoGrout = new DataViewModel<bool> { Title = "No Grout", Value = false };
            SkipValidateSeismicRail = new DataViewModel<bool> { Title = "Ignore Seismic Rail Validation", Value = false };
            QuantityOfCarriages = new DataViewModel<int> { Title = "Quantity of Carriages", Value = 5 };
            QuantityOfSections = new DataViewModel<int> { Title = "Quantity of Bays", Value = 4 };
            FlueSpacer = new DataViewModel<double> { Title = "Flue Spacer", Value = 12 };
            Tandem = new DataViewModel<bool> { Title = "Back-to-Back", Value = true };
            DualAccess = new DataViewModel<bool> { Title = "Dual Access", Value = false };
            QuantityOfAisles = new DataViewModel<int> { Title = "Quantity of Aisles", Value = 1 };
            AisleWidth = new DataViewModel<double> { Title = "Aisle Width", Value = 156 };
            // No default Value is given here; the Others and Tortatia choices are attached later
            // in InitializeChoices.
            RackingSupplier = new DataViewModel<RackingSupplierEnum> { Title = "Racking Supplier" };
            ConnectorType = new DataViewModel<ConnectorTypeEnum> { Title = "Connector Type", Value = ConnectorTypeEnum.Redirack, Visible = false };
            FrameType = new DataViewModel<DalmetoFrameType> { Title = "Frame Type", Value = DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA, Visible = false };
            FrameMaxMinCapacity = new DataViewModel<string> { Value = "24000 - 12800 lbs", Visible = false };
            BeamType = new DataViewModel<BeamTypeEnum> { Title = "Beam Type", Value = BeamTypeEnum.Box, Visible = false };
            BeamSize = new DataViewModel<BeamSize> { Title = "Beam Size", Value = BeamSizes.BeamSize_1_5__X_2_H, Visible = false };
            BeamMaxMinCapacity = new DataViewModel<string> { Value = "3590 - 600 lbs", Visible = false };
            SafetyBarType = new DataViewModel<SafetyBarTypeEnum> { Title = "Safety Bar Type", Value = SafetyBarTypeEnum.SafetyBar, Visible = false };
            SafetyBarQuantity = new DataViewModel<int> { Title = "Safety Bars per Level", Value = 2, Visible = false };
            ColorTypeBeams = new DataViewModel<ColorTypeEnum> { Title = "Color Beams", Value = ColorTypeEnum.LightGray, Visible = false };
            ColorTypeFrames = new DataViewModel<ColorTypeEnum> { Title = "Color Frames", Value = ColorTypeEnum.LightGray, Visible = false };
            UprightWidth = new DataViewModel<double> { Title = "Upright Width", Value = 3, Visible = true };
            BeamHeight = new DataViewModel<double> { Title = "Beam Height", Value = 2, Visible = true };
            RackingDepth = new DataViewModel<double> { Title = "Racking Depth", Value = 36 };
            RackingWidth = new DataViewModel<double> { Title = "Racking Width", Value = 72 };
            BeamCapacity = new DataViewModel<string> { Value = "Capacity per Beam 2480 lbs", Visible = false };
            RackingHeight = new DataViewModel<double> { Title = "Racking Height", Value = 108 };
            // Zero levels is a valid choice (the picker runs from 0 to 10), and GetFrameCapacity
            // treats it as one level spanning the whole racking height.
            PalletsPerBay = new DataViewModel<int> { Title = "Levels Per Bay", Value = 0 };
            FrameCapacity = new DataViewModel<string> { Value = "Frame Capacity 24000 lbs", Visible = false };
            RackingLoadCapacityReference = new DataViewModel<string> { Title = "Warning", Value = "Refer to TDS M01.165.012 for Racking Load Capacity", Visible = false };
            WarningFrameBeam = new DataViewModel<string> { Title = "Warning", Value = "YOU MUST CONTACT TORTATIA TO VALIDATE FRAME AND BEAM CAPACITIES BEFORE SENDING ANY PURCHASE ORDER.", Visible = false };
            WarningRacking = new DataViewModel<string> { Title = "Warning", Value = "RACKING PRICING IS BUDGETARY. PLEASE CONTACT TORTATIA BEFORE SENDING ANY PURCHASE ORDER.", Visible = false };
            CeilingHeight = new DataViewModel<double> { Title = "Ceiling Height", Value = 120 };
            ShowRackingNotIncluded = new DataViewModel<bool> { Title = "Show Racking Not Included", Value = true };
            LaserAlignment = new DataViewModel<bool> { Title = "SICK Laser Alignment Kit", Value = false };
            IndustrialPLC = new DataViewModel<bool> { Title = "Industrial PLC on every mobile", Value = true };
            InAisleEStop = new DataViewModel<bool> { Title = "In-Aisle E-Stop Kit", Value = false };
            SecurityPerimeter = new DataViewModel<bool> { Title = "Security Perimeter", Value = false };
            AlarmInterface = new DataViewModel<bool> { Title = "Alarm Interface", Value = true };
            WebBasedApp = new DataViewModel<bool> { Title = "Web-Based App (Windows, Android, Apple)", Value = true };
            // The -1 default matches the first entry of GetCurtainPostsChoices.
            CurtainPostsCount = new DataViewModel<int> { Title = "Curtain Posts", Value = -1 };
            IlluminatedEStops = new DataViewModel<bool> { Title = "Illuminated E-Stops", Value = false };

            // The choice builders read ConnectorType, BeamType, RackingSupplier, SafetyBarType,
            // UprightWidth and FrameType, so every field above must exist before this call, and
            // the handlers are wired only afterwards.
            InitializeChoices();
            InitializeEvents();
        }

        /// <summary>
        /// Copies each stored setting onto the matching field; FrameMaxMinCapacity,
        /// BeamMaxMinCapacity, BeamCapacity, FrameCapacity and RackingLoadCapacityReference are not
        /// loaded, so their text comes from the handlers or the constructor.
        /// </summary>
        public void Load(WizardInfo system)
        {
            // Values are assigned in the order listed, so anything reacting to a change sees the
            // fields above it already loaded and those below it still holding their previous
            // values.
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
            // The field is disabled by InitializeEvents, but Load still assigns it whatever the
            // WizardInfo holds.
            IndustrialPLC.Value = system.IndustrialPLC;
            InAisleEStop.Value = system.InAisleEStop;
            SecurityPerimeter.Value = system.SecurityPerimeter;
            AlarmInterface.Value = system.AlarmInterface;
            // The WizardInfo stores this option as EPulseMobile; Save writes it back under the
            // same name.
            WebBasedApp.Value = system.EPulseMobile;
            CurtainPostsCount.Value = system.CurtainPostsCount;
            IlluminatedEStops.Value = system.IlluminatedEStops;
        }

        /// <summary>
        /// Writes the fields into the given WizardInfo and overwrites every property it touches;
        /// the derived capacity texts are not written, but the two warning texts are.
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
            // Written as true regardless of the field, so a stored configuration always has the
            // alarm interface on.
            system.AlarmInterface = true;
            system.EPulseMobile = WebBasedApp.Value;
            // Always cleared here; no field in this view model edits this setting.
            system.LadderSecurityKeyswitch = false;
            system.CurtainPostsCount = CurtainPostsCount.Value;
            system.IlluminatedEStops = IlluminatedEStops.Value;
        }

        /// <summary>
        /// Each SetChoices call builds its list from the fields' current values, so the dependent
        /// lists below reflect the constructor defaults (Redirack connector, Box beam, SafetyBar
        /// type).
        /// </summary>
        public void InitializeChoices()
        {
            RailType.SetChoices(GetRailTypes());
            RackingSupplier.SetChoices(GetRackingSuppliers());
            // The carriage and aisle pickers both offer 1 to 50.
            QuantityOfCarriages.SetChoices(ChoiceHelper.GetIntegerChoices(1, 50));
            QuantityOfSections.SetChoices(GetChoicesQuantityOfSections());
            FlueSpacer.SetChoices(GetChoicesFlueSpacer());
            QuantityOfAisles.SetChoices(ChoiceHelper.GetIntegerChoices(1, 50));
            AisleWidth.SetChoices(GetChoicesAisleWidth());
            RackingDepth.SetChoices(GetChoicesRackingDepth());
            RackingWidth.SetChoices(GetChoicesRackingWidth());
            RackingHeight.SetChoices(GetChoicesRackingHeight());
            // Levels per bay start at 0, which GetFrameCapacity handles without dividing.
            PalletsPerBay.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            CeilingHeight.SetChoices(GetCeilingHeight());
            CurtainPostsCount.SetChoices(GetCurtainPostsChoices());

            // These pickers belong to the Tortatia layout and stay hidden until the supplier
            // handler shows them.
            ConnectorType.SetChoices(GetConnectorTypes());
            BeamType.SetChoices(GetBeamTypes());
            FrameType.SetChoices(GetFrameTypesChoices());
            BeamSize.SetChoices(GetBeamSizesChoices());
            SafetyBarType.SetChoices(GetSafetyBarTypes());
            SafetyBarQuantity.SetChoices(GetSafetyBarQuantityChoices());
            ColorTypeFrames.SetChoices(GetColorTypes());
            ColorTypeBeams.SetChoices(GetColorTypes());
            // Upright width and beam height are shown only for the Others supplier.
            UprightWidth.SetChoices(GetUprightWidthChoices());
            BeamHeight.SetChoices(GetBeamHeightChoices());
        }

        /// <summary>
        /// Attaches the handlers that keep visibility, choice lists and capacity texts consistent,
        /// then fixes two options as always on.
        /// </summary>
        public void InitializeEvents()
        {
            RackingSupplier.ValueChanged += () =>
            {
                // Any supplier value other than Others and Tortatia leaves the visibility
                // unchanged.
                switch (RackingSupplier.Value)
                {
                    // Others hides every Tortatia part picker and capacity line and shows the
                    // generic upright width and beam height pickers in their place.
                    case RackingSupplierEnum.Others:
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
                        // The depth, width and height lists depend on the supplier, so they are
                        // rebuilt for the new supplier here.
                        RackingDepth.SetChoices(GetChoicesRackingDepth());
                        RackingWidth.SetChoices(GetChoicesRackingWidth());
                        BeamCapacity.Visible = false;
                        RackingHeight.SetChoices(GetChoicesRackingHeight());
                        FrameCapacity.Visible = false;
                        RackingLoadCapacityReference.Visible = false;
                        WarningFrameBeam.Visible = false;
                        WarningRacking.Visible = false;
                        break;
                    // With Tortatia racking, the part pickers, capacity figures and purchase-order
                    // warnings are shown. Upright width and beam height are hidden instead.
                    case RackingSupplierEnum.Tortatia:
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
                        // Rebuilding here switches the dimension lists to the Tortatia grids,
                        // which also depend on the current safety bar type.
                        RackingDepth.SetChoices(GetChoicesRackingDepth());
                        RackingWidth.SetChoices(GetChoicesRackingWidth());
                        BeamCapacity.Visible = true;
                        RackingHeight.SetChoices(GetChoicesRackingHeight());
                        FrameCapacity.Visible = true;
                        RackingLoadCapacityReference.Visible = true;
                        WarningFrameBeam.Visible = true;
                        WarningRacking.Visible = true;
                        break;
                }
            };

            // Frame types and beam sizes both depend on the connector, so both lists are rebuilt;
            // Teardrop narrows frames to a single welded type.
            ConnectorType.ValueChanged += () =>
            {
                FrameType.SetChoices(GetFrameTypesChoices());
                BeamSize.SetChoices(GetBeamSizesChoices());
            };

            // Both the frame range text and the frame capacity text come from the selected frame
            // type.
            FrameType.ValueChanged += () =>
            {
                // The maximum capacity comes first and then the minimum, giving text in the same
                // form as the default "24000 - 12800 lbs".
                FrameMaxMinCapacity.Value = string.Format("{0} - {1} lbs", FrameType.Value.GetMaximumCapacity(), FrameType.Value.GetMinimumCapacity());
                FrameCapacity.Value = "Frame Capacity " + GetFrameCapacity() + " lbs";
            };

            // The beam size list depends on both connector and beam type, so it is rebuilt before
            // the beam texts are refreshed.
            BeamType.ValueChanged += () =>
            {
                BeamSize.SetChoices(GetBeamSizesChoices());
                // The beam texts are read from BeamSize.Value after the list has been rebuilt.
                BeamMaxMinCapacity.Value = BeamSize.Value.GetCapacityRangeDescription();
                BeamCapacity.Value = "Capacity per Beam " + GetBeamCapacity(RackingWidth.Value) + " lbs";
            };

            // A new beam size changes both the capacity range text and the per-beam capacity for
            // the current width.
            BeamSize.ValueChanged += () =>
            {
                BeamMaxMinCapacity.Value = BeamSize.Value.GetCapacityRangeDescription();
                BeamCapacity.Value = "Capacity per Beam " + GetBeamCapacity(RackingWidth.Value) + " lbs";
            };

            RackingWidth.ValueChanged += () =>
            {
                // The beam capacity text is refreshed when the width changes, using the selected
                // width.
                BeamCapacity.Value = "Capacity per Beam " + GetBeamCapacity(RackingWidth.Value) + " lbs";
            };

            // Frame capacity depends on the height of one level, which is derived from the racking
            // height and the levels per bay.
            RackingHeight.ValueChanged += () =>
            {
                FrameCapacity.Value = "Frame Capacity " + GetFrameCapacity() + " lbs";
            };

            // Changing the number of levels changes the per-level height passed to the frame, so
            // the text is recomputed.
            PalletsPerBay.ValueChanged += () =>
            {
                FrameCapacity.Value = "Frame Capacity " + GetFrameCapacity() + " lbs";
            };

            SafetyBarType.ValueChanged += () =>
            {
                // Tortatia depth and width ranges depend on the bar type, so all three dimension
                // lists are rebuilt.
                RackingDepth.SetChoices(GetChoicesRackingDepth());
                RackingWidth.SetChoices(GetChoicesRackingWidth());
                RackingHeight.SetChoices(GetChoicesRackingHeight());
                // Only the bar type uses the per-level bar quantity; decking hides it, and any
                // other value leaves its visibility as it was.
                switch (SafetyBarType.Value)
                {
                    case SafetyBarTypeEnum.SafetyBar:
                        SafetyBarQuantity.Visible = true;
                        break;
                    case SafetyBarTypeEnum.WaterfallFlareWireMeshDecking:
                        SafetyBarQuantity.Visible = false;
                        break;
                }
            };

            // Set after all handlers are attached and then disabled, so the user cannot turn these
            // two options off.
            IndustrialPLC.Value = true;
            IndustrialPLC.Enabled = false;

            AlarmInterface.Value = true;
            AlarmInterface.Enabled = false;
        }

        /// <summary>
        /// Offers the single Embedded rail type, which is also the constructor default.
        /// </summary>
        protected virtual IList<Choice<Rail.RailTypeEnum>> GetRailTypes()
        {
            return new List<Choice<Rail.RailTypeEnum>>
            {
                new Choice<Rail.RailTypeEnum>(Rail.RailTypeEnum.Embedded, "Embedded")
            };
        }

        /// <summary>
        /// Others comes first and Tortatia second; the supplier handler handles only these two
        /// values.
        /// </summary>
        protected virtual IList<Choice<RackingSupplierEnum>> GetRackingSuppliers()
        {
            return new List<Choice<RackingSupplierEnum>>
            {
                new Choice<RackingSupplierEnum>(RackingSupplierEnum.Others, "Others"),
                new Choice<RackingSupplierEnum>(RackingSupplierEnum.Tortatia, "Tortatia"),
            };
        }

        /// <summary>
        /// Redirack is the constructor default and leads to the larger frame and beam size lists.
        /// </summary>
        protected virtual IList<Choice<ConnectorTypeEnum>> GetConnectorTypes()
        {
            return new List<Choice<ConnectorTypeEnum>>
            {
                new Choice<ConnectorTypeEnum>(ConnectorTypeEnum.Redirack, "Redirack"),
                new Choice<ConnectorTypeEnum>(ConnectorTypeEnum.Teardrop, "Teardrop")
            };
        }

        /// <summary>
        /// Box is the default, and together with the connector it selects which beam sizes are
        /// offered.
        /// </summary>
        protected virtual IList<Choice<BeamTypeEnum>> GetBeamTypes()
        {
            return new List<Choice<BeamTypeEnum>>
            {
                new Choice<BeamTypeEnum>(BeamTypeEnum.Box, "Box Beam"),
                new Choice<BeamTypeEnum>(BeamTypeEnum.Step, "Step Beam")
            };
        }

        /// <summary>
        /// These two values are the only ones the SafetyBarType handler and the dimension list
        /// builders act on.
        /// </summary>
        protected virtual IList<Choice<SafetyBarTypeEnum>> GetSafetyBarTypes()
        {
            return new List<Choice<SafetyBarTypeEnum>>
            {
                new Choice<SafetyBarTypeEnum>(SafetyBarTypeEnum.SafetyBar, "SafetyBar"),
                new Choice<SafetyBarTypeEnum>(SafetyBarTypeEnum.WaterfallFlareWireMeshDecking, "Waterfall Flare Wire Mesh Decking")
            };
        }

        /// <summary>
        /// Offers 0 to 20 bars per level, each labelled with its plain number; the default is 2.
        /// </summary>
        protected virtual IList<Choice<int>> GetSafetyBarQuantityChoices()
        {
            var finalList = new List<Choice<int>>();
            finalList.AddRange(ChoiceHelper.GetIntegerChoices(0, 20));
            // Each choice is rebuilt so its description is just the number as text.
            return finalList.Select(choice => new Choice<int>(choice.Value, string.Format("{0}", choice.Value))).ToList();
        }

        /// <summary>
        /// Frames and beams use this same colour list; Light Gray is the default for both.
        /// </summary>
        protected virtual IList<Choice<ColorTypeEnum>> GetColorTypes()
        {
            return new List<Choice<ColorTypeEnum>>
            {
                new Choice<ColorTypeEnum>(ColorTypeEnum.BlueMercury, "Blue Mercury"),
                new Choice<ColorTypeEnum>(ColorTypeEnum.LightGray, "Light Gray"),
                new Choice<ColorTypeEnum>(ColorTypeEnum.Orange, "Orange")
            };
        }

        /// <summary>
        /// Returns the beam sizes valid for the current connector and beam type, labelled by each
        /// size's own description.
        /// </summary>
        protected IList<Choice<BeamSize>> GetBeamSizesChoices()
        {
            var beamSizes = new List<BeamSize>();

            // A connector or beam type outside these cases leaves the list empty.
            switch (ConnectorType.Value)
            {
                // Redirack offers ten box sizes and four step sizes.
                case ConnectorTypeEnum.Redirack:
                    if (BeamType.Value == BeamTypeEnum.Box)
                    {
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_2_H);
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_2_5_H);
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_3_H);
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_3_5_H);
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_4_H);
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_5_H);
                        beamSizes.Add(BeamSizes.BeamSize_2__X_4_H);
                        beamSizes.Add(BeamSizes.BeamSize_2__X_5_H);
                        beamSizes.Add(BeamSizes.BeamSize_2__X_6_H);
                        beamSizes.Add(BeamSizes.BeamSize_2__X_7_H);
                    }
                    else if (BeamType.Value == BeamTypeEnum.Step)
                    {
                        beamSizes.Add(BeamSizes.BeamSize_2_5__X_3_625_H);
                        beamSizes.Add(BeamSizes.BeamSize_2_5__X_4_H);
                        beamSizes.Add(BeamSizes.BeamSize_2_5__X_4_5_H);
                        beamSizes.Add(BeamSizes.BeamSize_2_5__X_5_H);
                    }
                    break;
                // Teardrop offers the first four Redirack box sizes, and for step beams a 3" high
                // size that Redirack lacks, plus two step sizes shared with it.
                case ConnectorTypeEnum.Teardrop:
                    if (BeamType.Value == BeamTypeEnum.Box)
                    {
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_2_H);
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_2_5_H);
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_3_H);
                        beamSizes.Add(BeamSizes.BeamSize_1_5__X_3_5_H);
                    }
                    else if (BeamType.Value == BeamTypeEnum.Step)
                    {
                        beamSizes.Add(BeamSizes.BeamSize_2_5__X_3_H);
                        beamSizes.Add(BeamSizes.BeamSize_2_5__X_3_625_H);
                        beamSizes.Add(BeamSizes.BeamSize_2_5__X_4_H);
                    }
                    break;
            }

            // The order of the Add calls above is the order shown in the picker.
            return beamSizes.Select(x => new Choice<BeamSize>(x, x.GetDescription())).ToList();
        }

        /// <summary>
        /// Every caller in this class passes RackingWidth.Value, so the shown capacity follows the
        /// racking width.
        /// </summary>
        public string GetBeamCapacity(double rackingWidth = 0)
        {
            // The width defaults to 0 when no argument is given; the capacity text itself comes
            // from the selected beam size.
            return BeamSize.Value.GetCapacityDescription(rackingWidth);
        }

        public string GetFrameCapacity()
        {
            // The height given to the frame is the racking height divided by the levels per bay:
            // with the defaults, 108 / 4 levels would give 27 per level; with 0 levels the whole
            // racking height is one level.
            return FrameType.Value.CurrentCapacityDescription(PalletsPerBay.Value > 0 ? RackingHeight.Value / PalletsPerBay.Value : RackingHeight.Value);
        }

        /// <summary>
        /// Returns the frame types valid for the current connector, labelled by each type's
        /// description.
        /// </summary>
        protected IList<Choice<DalmetoFrameType>> GetFrameTypesChoices()
        {
            var frameTypes = new List<DalmetoFrameType>();

            switch (ConnectorType.Value)
            {
                // Redirack offers fourteen frames: bolted, bolted knock-down and welded variants.
                case ConnectorTypeEnum.Redirack:
                    frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA);
                    frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA);
                    frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA);
                    frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA);
                    frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA_Knock_Down);
                    frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA_Knock_Down);
                    frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA_Knock_Down);
                    frameTypes.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA_Knock_Down);
                    frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_14GA);
                    frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_13GA);
                    frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_14GA);
                    frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_13GA);
                    frameTypes.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_13GA);
                    frameTypes.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_12GA);
                    break;
                // Teardrop offers only one welded frame, so a change to Teardrop leaves a
                // one-entry frame picker.
                case ConnectorTypeEnum.Teardrop:
                    frameTypes.Add(DalmetoFrameTypes.Welded_Frame_3_X_1_625_14GA);
                    break;
            }

            return frameTypes.Select(choice => new Choice<DalmetoFrameType>(choice, choice.GetDescription())).ToList();
        }

        protected virtual IList<Choice<double>> GetChoicesFlueSpacer()
        {
            // A 0" spacer is always offered first and is labelled as cantilever only. The upper
            // bound of the spaced range is 18" for a Tortatia client and 12" otherwise.
            var finalList = new List<Choice> { new Choice(0.0, Measure.FormatInches(0.0) + " (Cantilever Only)") };
            finalList.AddRange(MoClientAccess.IsTortatia() ? Choice.CreateDimensions(6.0, 18.0, 1.0) : Choice.CreateDimensions(6.0, 12.0, 1.0));
            // The untyped Choice values are cast to double to build the typed list the picker
            // takes.
            return finalList.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// Ceiling heights run from 72 to 540 and are labelled in inches through
        /// Measure.FormatInches; the default is 120.
        /// </summary>
        protected virtual IList<Choice<double>> GetCeilingHeight()
        {
            var finalList = new List<Choice>();
            foreach (var c in ChoiceHelper.GetDoubleChoices(72, 540))
            {
                // Each generated value keeps its number but gets an inch-formatted description.
                finalList.Add(new Choice(c.Value, Measure.FormatInches(c.Value)));
            }
            return finalList.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        protected virtual List<Choice<double>> GetChoicesAisleWidth()
        {
            // On this grid the default width of 156 is the seventeenth entry, 60 plus 16 steps of
            // 6.
            var finalList = Choice.CreateDimensions(60, 504, 6);
            if (MoClientAccess.IsTortatia())
            {
                // 122 is not on that 6" grid, so for a Tortatia client the list is re-sorted to
                // place it between 120 and 126.
                finalList.Add(Choice.CreateDimension(122));
                finalList = finalList.OrderBy(x => x.Value).ToList();
            }
            // The list is converted to typed choices after any re-sort, so 122 keeps its sorted
            // place.
            return finalList.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// The list depends on the supplier, the bar type and the client. Tortatia with decking
        /// gives 96 to 144 in 12" steps, and Tortatia with safety bars gives 60 to 144 in 6" steps.
        /// Other suppliers get a 1" grid that ends at 205 for ISC and at 148 otherwise.
        /// </summary>
        public List<Choice<double>> GetChoicesRackingWidth()
        {
            // Every label shows the nominal width together with the actual width from
            // GetChoicesNominalRackingWidth.
            var finalList = new List<Choice>();
            // For Tortatia with a bar type other than the two handled, the list stays empty.
            if (RackingSupplier.Value == RackingSupplierEnum.Tortatia)
            {
                if (SafetyBarType.Value == SafetyBarTypeEnum.WaterfallFlareWireMeshDecking)
                {
                    foreach (var c in ChoiceHelper.GetMeasureChoices(96f, 144f, 12f))
                    {
                        finalList.Add(new Choice((double)c.Value, GetChoicesNominalRackingWidth(c.Value) + "\""));
                    }
                }
                else if (SafetyBarType.Value == SafetyBarTypeEnum.SafetyBar)
                {
                    // The default width of 72 lies on this grid (60 plus two 6" steps) but not on
                    // the decking grid, which starts at 96.
                    foreach (var c in ChoiceHelper.GetMeasureChoices(60f, 144f, 6f))
                    {
                        finalList.Add(new Choice((double)c.Value, GetChoicesNominalRackingWidth(c.Value) + "\""));
                    }
                }

            }
            else if (MoDrawClient.Instance.IsISC)
            {
                foreach (var c in ChoiceHelper.GetMeasureChoices(36f, 205f, 1f))
                {
                    finalList.Add(new Choice((double)c.Value, GetChoicesNominalRackingWidth(c.Value) + "\""));
                }
            }
            else
            {
                foreach (var c in ChoiceHelper.GetMeasureChoices(36f, 148f, 1f))
                {
                    finalList.Add(new Choice((double)c.Value, GetChoicesNominalRackingWidth(c.Value) + "\""));
                }
            }

            // The labels use the upright width, connector and frame type as they stand when the
            // list is built.
            return finalList.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// ISC gets up to 20 bays and other clients up to 11; the default of 4 is valid in both.
        /// </summary>
        protected virtual IList<Choice<int>> GetChoicesQuantityOfSections()
        {

            if (MoDrawClient.Instance.IsISC)
            {
                return ChoiceHelper.GetIntegerChoices(1, 20);
            }
            return ChoiceHelper.GetIntegerChoices(1, 11);
        }

        protected virtual List<Choice<double>> GetChoicesRackingDepth()
        {
            var finalList = new List<Choice>();
            // For Tortatia, decking offers 36, 42 and 48, while safety bars offer 36 to 60 in 2"
            // steps. Other suppliers get 30 to 220 for ISC and 30 to 60 otherwise.
            if (RackingSupplier.Value == RackingSupplierEnum.Tortatia)
            {
                if (SafetyBarType.Value == SafetyBarTypeEnum.WaterfallFlareWireMeshDecking)
                {
                    // Tortatia depth labels are built as the plain number with an inch mark,
                    // whereas the other suppliers use the descriptions from
                    // Choice.CreateDimensions.
                    foreach (var c in ChoiceHelper.GetMeasureChoices(36f, 48f, 6f))
                    {
                        finalList.Add(new Choice((double)c.Value, string.Format("{0}\"", c.Value)));
                    }
                }
                else if (SafetyBarType.Value == SafetyBarTypeEnum.SafetyBar)
                {
                    foreach (var c in ChoiceHelper.GetMeasureChoices(36f, 60f, 2f))
                    {
                        finalList.Add(new Choice((double)c.Value, string.Format("{0}\"", c.Value)));
                    }
                }
            }
            else if (MoDrawClient.Instance.IsISC)
            {
                finalList.AddRange(Choice.CreateDimensions(30, 220, 1));
            }
            else
            {
                finalList.AddRange(Choice.CreateDimensions(30, 60, 1));
            }

            // The default depth of 36 appears in every branch that builds a list.
            return finalList.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// The default height of 108 is on the Tortatia grid (60 plus four 12" steps) and inside
        /// both 1" ranges.
        /// </summary>
        protected virtual List<Choice<double>> GetChoicesRackingHeight()
        {
            var finalList = new List<Choice>();
            // For Tortatia, heights run from 60 to 288 in 12" steps and do not depend on the bar
            // type. Other suppliers get 1" steps starting at 76.
            if (RackingSupplier.Value == RackingSupplierEnum.Tortatia)
            {
                // Tortatia heights are labelled as the plain number with an inch mark.
                foreach (var c in ChoiceHelper.GetMeasureChoices(60f, 288f, 12f))
                {
                    finalList.Add(new Choice((double)c.Value, string.Format("{0}\"", c.Value)));
                }
            }
            else if (MoDrawClient.Instance.IsISC)
            {
                // ISC allows heights up to 420, other clients up to 240.
                finalList.AddRange(Choice.CreateDimensions(76, 420, 1));
            }
            else
            {
                finalList.AddRange(Choice.CreateDimensions(76, 240, 1));
            }

            return finalList.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// The value -1 is the Default entry, followed by explicit counts 0 to 4.
        /// </summary>
        protected virtual List<Choice<int>> GetCurtainPostsChoices()
        {
            var curtainPostsChoices = new List<Choice>()
            {
                new Choice(-1, "Default"),
                new Choice(0, "0"),
                new Choice(1, "1"),
                new Choice(2, "2"),
                new Choice(3, "3"),
                new Choice(4, "4")
            };

            // The untyped values are cast to int for the typed picker.
            return curtainPostsChoices.Select(choice => new Choice<int>((int)choice.Value, choice.Description)).ToList();
        }
        /// <summary>
        /// Three fixed widths are offered, with 3.25 shown as a fraction; the default is 3.
        /// </summary>
        protected virtual IList<Choice<double>> GetUprightWidthChoices()
        {
            var uprightWidthChoices = new List<Choice>()
            {
                new Choice(3.0, "3\""),
                new Choice(3.25, "3 1/4\""),
                new Choice(4.0, "4\"")
            };

            return uprightWidthChoices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }
        /// <summary>
        /// Beam heights run from 2 with a 0.5 step up to 7, built as floats and converted to
        /// double.
        /// </summary>
        protected virtual IList<Choice<double>> GetBeamHeightChoices()
        {
            var beamHeightChoices = new List<Choice<float>>();

            beamHeightChoices.AddRange(ChoiceHelper.GetMeasureChoices(2, 7.0f, 0.5f));

            // Each label is the number followed by an inch mark, so 2.5 reads 2.5".
            return beamHeightChoices.Select(choice => new Choice<double>((double)choice.Value, string.Format("{0}\"", choice.Value))).ToList();
        }

        /// <summary>
        /// Builds the label for one racking width choice by adding the extra length for the current
        /// supplier, upright width, connector and frame to the nominal value.
        /// </summary>
        private string GetChoicesNominalRackingWidth(double nominalValue)
        {
            // A temporary WizardInfo carries only these four settings into
            // SafeRAK60Gen2.GetExtraLength; none of the other fields are set on it.
            var actual = nominalValue + SafeRAK60Gen2.GetExtraLength(new WizardInfo
            {
                RackingSupplier = RackingSupplier.Value,
                UprightWidth = UprightWidth.Value,
                ConnectorType = ConnectorType.Value,
                FrameType = FrameType.Value
            });
            // For example, if the extra length came to 3, a nominal 72 would read 72" Nominal, 75"
            // Actual.
            return $"{nominalValue}\" Nominal, {actual}\" Actual";
        }
    }
}
