/*
 * Holds the editable options of a mobile racking order as DataViewModel fields that carry a value
 * and, where set, a title, a visibility flag and a choice list. The constructor sets the defaults,
 * then InitializeChoices fills the lists and InitializeEvents attaches ValueChanged handlers, so
 * the list builders can read defaults already in place. The supplier, connector, beam type and
 * safety-bar type drive the rest: their handlers rebuild dependent lists, toggle visibility and
 * recompute capacity texts from the selected frame type, beam size, width, height and level count.
 * Some ranges also depend on MoClientAccess.IsTortatia() and MoDrawClient.Instance.IsISC.
 */
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using MoDraw;
using System.Linq;
using Tortatia.MoClient;

namespace Tortatia.Products.Dalmeto
{
    /// <summary>
    /// Holds the order options for a mobile racking system. Choice lists and visibility follow the
    /// supplier, connector, beam type and safety-bar type.
    /// </summary>
    public class DalmetoViewModel
    {
        #region Public Properties

        /// <summary>
        /// Boolean flags such as this one get no choice list in InitializeChoices and no handler in
        /// InitializeEvents, so they are plain on/off options that nothing else in this class
        /// reacts to.
        /// </summary>
        public DataViewModel<bool> NoGrout { get; set; }
        /// <summary>
        /// The default of 5 lies in the 1 to 50 list set in InitializeChoices, and that list does
        /// not depend on any other field.
        /// </summary>
        public DataViewModel<int> QuantityOfCarriages { get; set; }
        /// <summary>
        /// Its upper bound comes from MoDrawClient.Instance.IsISC, checked when
        /// GetChoicesQuantityOfSections runs from InitializeChoices. No handler rebuilds this list
        /// afterwards.
        /// </summary>
        public DataViewModel<int> QuantityOfSections { get; set; }
        /// <summary>
        /// The value is in inches, as the labels built with Measure.FormatInches in
        /// GetChoicesFlueSpacer show.
        /// </summary>
        public DataViewModel<double> FlueSpacer { get; set; }
        public DataViewModel<bool> Tandem { get; set; }
        public DataViewModel<bool> DualAccess { get; set; }
        public DataViewModel<int> QuantityOfAisles { get; set; }
        /// <summary>
        /// Groups the supplier-dependent racking fields. Every list builder and capacity method
        /// below reads its values directly, so it has to be fully populated before
        /// InitializeChoices runs.
        /// </summary>
        public DalmetoChoices DalmetoChoices { get; set; }
        public DataViewModel<double> AisleWidth { get; set; }
        /// <summary>
        /// Visible while the supplier is not Tortatia. The supplier handler sets this and
        /// BeamHeight opposite to the catalogue frame and beam fields.
        /// </summary>
        public DataViewModel<double> UprightWidth { get; set; }
        public DataViewModel<double> BeamHeight { get; set; }
        /// <summary>
        /// This and the two warning texts below are hidden by default. The supplier handler shows
        /// them for Tortatia and hides them again for Others.
        /// </summary>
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
        public DataViewModel<bool> EPulseMobile { get; set; }
        /// <summary>
        /// An integer count, unlike the boolean option flags around it, with a 0 to 10 list set in
        /// InitializeChoices.
        /// </summary>
        public DataViewModel<int> EPulseLicenseCount { get; set; }
        public DataViewModel<int> RemoteControl { get; set; }
        public DataViewModel<bool> EPulse { get; set; }
        public DataViewModel<bool> LEDGuard { get; set; }
        public DataViewModel<bool> LadderSecurityKeyswitch { get; set; }
        public DataViewModel<bool> IndustrialRuggedRemoteControl { get; set; }
        public DataViewModel<int> CurtainPostsCount { get; set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Builds each field in place with its default. Every property of this class, and every
        /// DalmetoChoices field used here, is assigned before InitializeChoices runs, which the
        /// builders rely on because they dereference those fields without checks.
        /// </summary>
        public DalmetoViewModel()
        {
            #region BASIC SPECIFICATIONS

            this.NoGrout = new DataViewModel<bool>
            {
                Value = false,
                Title = "No Grout"
            };

            // The default of 5 is within the 1 to 50 list, so it is a valid pick from the start.
            this.QuantityOfCarriages = new DataViewModel<int>
            {
                Value = 5,
                Title = "Quantity of Carriages"
            };

            // The default of 4 lies within both possible bay lists, 1 to 11 or 1 to 20, so it
            // stays valid whatever IsISC reports.
            this.QuantityOfSections = new DataViewModel<int>
            {
                Value = 4,
                Title = "Quantity of Bays"
            };

            // The default of 12 lies within both spacer ranges, 6 to 12 and 6 to 18, so it is a
            // valid pick whether or not MoClientAccess.IsTortatia() is true.
            this.FlueSpacer = new DataViewModel<double>
            {
                Value = 12,
                Title = "Flue Spacer"
            };

            // The field named Tandem is shown with the title Back-to-Back, and it defaults to
            // true.
            this.Tandem = new DataViewModel<bool>
            {
                Value = true,
                Title = "Back-to-Back"

            };

            this.DualAccess = new DataViewModel<bool>
            {
                Value = false,
                Title = "Dual Access"
            };

            // The default of 1 is the lowest entry of the 1 to 50 aisle list.
            this.QuantityOfAisles = new DataViewModel<int>
            {
                Value = 1,
                Title = "Quantity of Aisles"
            };

            // The value 156 lies on the 6 inch grid starting at 60 (60 + 16 × 6).
            this.AisleWidth = new DataViewModel<double>
            {
                Value = 156,
                Title = "Aisle Width"
            };

            #endregion

            // This has to be created before the assignments below, which set properties on it.
            // Without it they would throw NullReferenceException.
            this.DalmetoChoices = new DalmetoChoices();

            // No value is set here, so the supplier starts at the enum's default member, and the
            // Tortatia-only fields stay hidden until it changes.
            this.DalmetoChoices.RackingSupplier = new DataViewModel<RackingSupplierEnum>
            {
                Title = "Racking Supplier"
            };
            // Hidden until Tortatia is chosen as supplier. The defaults here must be valid choices
            // for one another, because the lists built in InitializeChoices are filtered by
            // connector and beam type.
            this.DalmetoChoices.ConnectorType = new DataViewModel<ConnectorTypeEnum>
            {
                Title = "Connector Type",
                Value = ConnectorTypeEnum.Redirack,
                Visible = false
            };
            // This default is the first Redirack entry in GetFrameTypesChoices, so it matches the
            // Redirack connector default above.
            this.DalmetoChoices.FrameType = new DataViewModel<DalmetoFrameType>
            {
                Title = "Frame Type",
                Value = DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA,
                Visible = false
            };
            // This text uses the same format as the FrameType handler. It is only refreshed when
            // the frame type changes.
            this.DalmetoChoices.FrameMaxMinCapacity = new DataViewModel<string>
            {
                Value = "24000 - 12800 lbs",
                Visible = false
            };
            // Box with the Redirack connector selects the ten-entry box list in
            // GetBeamSizesChoices.
            this.DalmetoChoices.BeamType = new DataViewModel<BeamTypeEnum>
            {
                Title = "Beam Type",
                Value = BeamTypeEnum.Box,
                Visible = false
            };
            // This is the first entry of the Redirack box list, so the default sits on the list
            // InitializeChoices builds.
            this.DalmetoChoices.BeamSize = new DataViewModel<BeamSize>
            {
                Title = "Beam Size",
                Value = BeamSizes.BeamSize_1_5__X_2_H,
                Visible = false
            };
            // Like the frame range text, this stays fixed until the BeamType or BeamSize handler
            // rewrites it from GetCapacityRangeDescription.
            this.DalmetoChoices.BeamMaxMinCapacity = new DataViewModel<string>
            {
                Value = "3590 - 600 lbs",
                Visible = false
            };
            // With SafetyBar selected, the Tortatia depth and width builders take their bar
            // ranges, and the Safety Bars per Level field applies.
            this.DalmetoChoices.SafetyBarType = new DataViewModel<SafetyBarTypeEnum>
            {
                Title = "Safety Bar Type",
                Value = SafetyBarTypeEnum.SafetyBar,
                Visible = false
            };
            // The default of 2 lies inside the 0 to 20 list from GetSafetyBarQuantityChoices.
            this.DalmetoChoices.SafetyBarQuantity = new DataViewModel<int>
            {
                Title = "Safety Bars per Level",
                Value = 2,
                Visible = false
            };
            // Beam and frame colours default to the same value, and each gets its own list from a
            // separate GetColorTypes call.
            this.DalmetoChoices.ColorTypeBeams = new DataViewModel<ColorTypeEnum>
            {
                Title = "Color Beams",
                Value = ColorTypeEnum.LightGray,
                Visible = false
            };
            this.DalmetoChoices.ColorTypeFrames = new DataViewModel<ColorTypeEnum>
            {
                Title = "Color Frames",
                Value = ColorTypeEnum.LightGray,
                Visible = false
            };
            // Upright width and beam height are shown for non-Tortatia racking and hidden once
            // Tortatia is selected.
            this.UprightWidth = new DataViewModel<double>
            {
                Title = "Upright Width",
                Value = 3,
                Visible = true
            };
            // The value 2 is the start of the 2 to 7 half-inch list from GetBeamHeightChoices.
            this.BeamHeight = new DataViewModel<double>
            {
                Title = "Beam Height",
                Value = 2,
                Visible = true
            };
            // 36 appears in every depth list. Both Tortatia lists start at 36, and the other lists
            // cover 30 to 60 or more.
            this.DalmetoChoices.RackingDepth = new DataViewModel<double>
            {
                Value = 36,
                Title = "Racking Depth"
            };
            // 72 is on the safety-bar width list (60 + 2 × 6) and within 36 to 148. It is not
            // among the four decking widths, though, so a switch to decking leaves this value off
            // the rebuilt list.
            this.DalmetoChoices.RackingWidth = new DataViewModel<double>
            {
                Value = 72,
                Title = "Racking Width"
            };
            // GetBeamCapacityDescription recomputes this when beam type, beam size or racking
            // width changes. The starting text is not derived from the defaults here.
            this.DalmetoChoices.BeamCapacity = new DataViewModel<string>
            {
                Value = "Capacity per Beam 2480 lbs",
                Visible = false
            };
            // 108 also falls inside the 76 to 240 and 76 to 420 ranges used for the other
            // suppliers.
            this.DalmetoChoices.RackingHeight = new DataViewModel<double>
            {
                Value = 108,
                Title = "Racking Height"
            };
            // This starts at 0, the divisor used in GetFrameCapacityDescription.
            this.DalmetoChoices.PalletsPerBay = new DataViewModel<int>
            {
                Value = 0,
                Title = "Levels Per Bay"
            };
            // GetFrameCapacityDescription rewrites this on a frame type, height or level change.
            // The starting text is not computed from these defaults.
            this.DalmetoChoices.FrameCapacity = new DataViewModel<string>
            {
                Value = "Frame Capacity 24000 lbs",
                Visible = false
            };
            this.RackingLoadCapacityReference = new DataViewModel<string>
            {
                Title = "Warning",
                Value = "Refer to TDS M01.165.012 for Racking Load Capacity",
                Visible = false
            };
            this.WarningFrameBeam = new DataViewModel<string>
            {
                Title = "Warning",
                Value = "YOU MUST CONTACT TORTATIA TO VALIDATE FRAME AND BEAM CAPACITIES BEFORE SENDING ANY PURCHASE ORDER.",
                Visible = false
            };
            this.WarningRacking = new DataViewModel<string>
            {
                Title = "Warning",
                Value = "RACKING PRICING IS BUDGETARY. PLEASE CONTACT TORTATIA BEFORE SENDING ANY PURCHASE ORDER.",
                Visible = false
            };
            // The default of 120 lies in the 72 to 540 range from GetCeilingHeight.
            this.CeilingHeight = new DataViewModel<double>
            {
                Value = 120,
                Title = "Ceiling Height"
            };
            this.ShowRackingNotIncluded = new DataViewModel<bool>
            {
                Value = true,
                Title = "Show Racking Not Included"
            };
            this.LaserAlignment = new DataViewModel<bool>
            {
                Value = false,
                Title = "SICK Laser Alignment Kit"
            };
            this.IndustrialPLC = new DataViewModel<bool>
            {
                Value = true,
                Title = "Industrial PLC on every mobile"
            };
            this.InAisleEStop = new DataViewModel<bool>
            {
                Value = false,
                Title = "In-Aisle E-Stop Kit"
            };
            this.SecurityPerimeter = new DataViewModel<bool>
            {
                Value = false,
                Title = "Security Perimeter"
            };
            this.AlarmInterface = new DataViewModel<bool>
            {
                Value = false,
                Title = "Alarm Interface"
            };
            this.EPulseMobile = new DataViewModel<bool>
            {
                Value = false,
                Title = "ePulse™ Mobile App (Android / Apple)"
            };
            // The default of 0 is the lowest entry of the 0 to 10 list set in InitializeChoices.
            this.EPulseLicenseCount = new DataViewModel<int>
            {
                Value = 0,
                Title = "ePulse™ PC software - Windows 7 and highter"
            };
            this.RemoteControl = new DataViewModel<int>
            {
                Value = 0,
                Title = "Remote Control"
            };
            this.EPulse = new DataViewModel<bool>
            {
                Value = false,
                Title = "ePulse™"
            };
            this.LEDGuard = new DataViewModel<bool>
            {
                Value = false,
                Title = "LED Guard"
            };
            this.LadderSecurityKeyswitch = new DataViewModel<bool>
            {
                Value = false,
                Title = "Ladder Security Keyswitch"
            };
            this.IndustrialRuggedRemoteControl = new DataViewModel<bool>
            {
                Value = true,
                Title = "Industrial Rugged Remote Control"
            };
            // The value -1 is the "Default" entry of GetCurtainPostsChoices.
            this.CurtainPostsCount = new DataViewModel<int>
            {
                Value = -1,
                Title = "Curtain Posts"
            };
            // Choices are filled before any handlers are attached, so the initial choice lists are
            // built without running the supplier, connector or safety-bar handlers.
            this.InitializeChoices();
            // Handlers come last because they read sibling properties that must all exist by then.
            this.InitializeEvents();
        }

        #endregion

        #region Virtual Methods

        /// <summary>
        /// This is virtual, so a subclass can replace the lists. An override must keep the
        /// supplier, connector, beam type and safety-bar values set first, because
        /// GetChoicesRacking*, GetFrameTypesChoices and GetBeamSizesChoices read those values, not
        /// their lists.
        /// </summary>
        public virtual void InitializeChoices()
        {
            // The supplier list is set first, but the dimension builders below depend only on
            // RackingSupplier.Value, which the constructor already fixed.
            this.DalmetoChoices.RackingSupplier.SetChoices(GetRackingSuppliers());
            this.QuantityOfCarriages.SetChoices(ChoiceHelper.GetIntegerChoices(1, 50));
            // The bay list is built only here. No handler rebuilds it later.
            this.QuantityOfSections.SetChoices(this.GetChoicesQuantityOfSections());
            this.FlueSpacer.SetChoices(this.GetChoicesFlueSpacer());
            this.QuantityOfAisles.SetChoices(ChoiceHelper.GetIntegerChoices(1, 50));
            this.AisleWidth.SetChoices(this.GetChoicesAisleWidth());
            // These three take whichever branch RackingSupplier.Value and SafetyBarType.Value
            // select at this moment. The supplier and safety-bar handlers rebuild them after each
            // change.
            this.DalmetoChoices.RackingDepth.SetChoices(this.GetChoicesRackingDepth());
            this.DalmetoChoices.RackingWidth.SetChoices(this.GetChoicesRackingWidth());
            this.DalmetoChoices.RackingHeight.SetChoices(this.GetChoicesRackingHeight());
            // The range includes 0, the constructor default, which GetFrameCapacityDescription
            // treats as a single module of full height.
            this.DalmetoChoices.PalletsPerBay.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            this.CeilingHeight.SetChoices(this.GetCeilingHeight());
            this.EPulseLicenseCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            this.CurtainPostsCount.SetChoices(GetCurtainPostsChoices());
            this.DalmetoChoices.ConnectorType.SetChoices(GetConnectorTypes());
            this.DalmetoChoices.BeamType.SetChoices(GetBeamTypes());
            // Built from the default Redirack connector and Box beam type, so both this list and
            // the beam size list contain the constructor defaults for FrameType and BeamSize.
            this.DalmetoChoices.FrameType.SetChoices(this.GetFrameTypesChoices());
            this.DalmetoChoices.BeamSize.SetChoices(GetBeamSizesChoices());
            this.DalmetoChoices.SafetyBarType.SetChoices(GetSafetyBarTypes());
            this.DalmetoChoices.SafetyBarQuantity.SetChoices(GetSafetyBarQuantityChoices());
            // Two separate calls give each colour field its own array rather than one shared
            // instance.
            this.DalmetoChoices.ColorTypeFrames.SetChoices(GetColorTypes());
            this.DalmetoChoices.ColorTypeBeams.SetChoices(GetColorTypes());
            this.UprightWidth.SetChoices(this.GetUprightWidthChoices());
            this.BeamHeight.SetChoices(this.GetBeamHeightChoices());
        }

        /// <summary>
        /// Each call adds another set of delegates with +=, so calling it a second time would run
        /// every handler twice per change. The lambdas capture this and read sibling fields when
        /// the event fires, not when they are attached.
        /// </summary>
        public virtual void InitializeEvents()
        {
            // Only the Others and Tortatia values are handled, and any other supplier value
            // changes nothing.
            this.DalmetoChoices.RackingSupplier.ValueChanged += () =>
            {
                // This switch only toggles visibility and rebuilds dimension lists. Selected
                // values in hidden fields are kept.
                switch (this.DalmetoChoices.RackingSupplier.Value)
                {
                    // Outside supply shows only the generic upright width and beam height. All
                    // supplier-specific frame, beam, colour and warning fields are hidden.
                    case RackingSupplierEnum.Others:
                        this.UprightWidth.Visible = true;
                        this.BeamHeight.Visible = true;
                        // The hidden catalogue fields keep their values, so the width, height and
                        // level handlers still pass them to the capacity methods while Others is
                        // selected.
                        this.DalmetoChoices.ConnectorType.Visible = false;
                        this.DalmetoChoices.FrameType.Visible = false;
                        this.DalmetoChoices.FrameMaxMinCapacity.Visible = false;
                        this.DalmetoChoices.BeamType.Visible = false;
                        this.DalmetoChoices.BeamSize.Visible = false;
                        this.DalmetoChoices.BeamMaxMinCapacity.Visible = false;
                        this.DalmetoChoices.SafetyBarType.Visible = false;
                        this.DalmetoChoices.SafetyBarQuantity.Visible = false;
                        this.DalmetoChoices.ColorTypeFrames.Visible = false;
                        this.DalmetoChoices.ColorTypeBeams.Visible = false;
                        // The dimension lists are rebuilt because GetChoicesRacking* branch on the
                        // supplier.
                        this.DalmetoChoices.RackingDepth.SetChoices(this.GetChoicesRackingDepth());
                        this.DalmetoChoices.RackingWidth.SetChoices(this.GetChoicesRackingWidth());
                        this.DalmetoChoices.BeamCapacity.Visible = false;
                        this.DalmetoChoices.RackingHeight.SetChoices(this.GetChoicesRackingHeight());
                        this.DalmetoChoices.FrameCapacity.Visible = false;
                        this.RackingLoadCapacityReference.Visible = false;
                        this.WarningFrameBeam.Visible = false;
                        this.WarningRacking.Visible = false;
                        break;
                    // Tortatia racking swaps the generic upright and beam fields for the catalogue
                    // frame and beam pickers, and shows the capacity warnings.
                    case RackingSupplierEnum.Tortatia:
                        this.DalmetoChoices.ConnectorType.Visible = true;
                        this.DalmetoChoices.FrameType.Visible = true;
                        this.DalmetoChoices.FrameMaxMinCapacity.Visible = true;
                        this.DalmetoChoices.BeamType.Visible = true;
                        this.DalmetoChoices.BeamSize.Visible = true;
                        this.DalmetoChoices.BeamMaxMinCapacity.Visible = true;
                        this.DalmetoChoices.SafetyBarType.Visible = true;
                        this.DalmetoChoices.SafetyBarQuantity.Visible = true;
                        this.DalmetoChoices.ColorTypeFrames.Visible = true;
                        this.DalmetoChoices.ColorTypeBeams.Visible = true;
                        this.UprightWidth.Visible = false;
                        this.BeamHeight.Visible = false;
                        // Now that the supplier is Tortatia, these rebuilds take the branches
                        // keyed by SafetyBarType.Value. The height list uses the 12 inch steps.
                        this.DalmetoChoices.RackingDepth.SetChoices(this.GetChoicesRackingDepth());
                        this.DalmetoChoices.RackingWidth.SetChoices(this.GetChoicesRackingWidth());
                        this.DalmetoChoices.BeamCapacity.Visible = true;
                        this.DalmetoChoices.RackingHeight.SetChoices(this.GetChoicesRackingHeight());
                        this.DalmetoChoices.FrameCapacity.Visible = true;
                        this.RackingLoadCapacityReference.Visible = true;
                        this.WarningFrameBeam.Visible = true;
                        this.WarningRacking.Visible = true;
                        break;
                }
            };
            this.DalmetoChoices.ConnectorType.ValueChanged += () =>
            {
                // Frame and beam size lists depend on the connector, so both are rebuilt whenever
                // it changes.
                this.DalmetoChoices.FrameType.SetChoices(this.GetFrameTypesChoices());
                // GetBeamSizesChoices reads both ConnectorType and BeamType, so this list reflects
                // the new connector with the current beam type. For example, Teardrop with Box
                // gives four sizes.
                this.DalmetoChoices.BeamSize.SetChoices(GetBeamSizesChoices());
            };
            // Both frame texts are refreshed from the newly selected DalmetoFrameType. The range
            // text comes from its maximum and minimum capacity methods, in that order.
            this.DalmetoChoices.FrameType.ValueChanged += () =>
            {
                // The maximum capacity comes first, matching the "24000 - 12800 lbs" default set
                // in the constructor.
                this.DalmetoChoices.FrameMaxMinCapacity.Value =
                    string.Format("{0} - {1} lbs", this.DalmetoChoices.FrameType.Value.GetMaximumCapacity(),
                        this.DalmetoChoices.FrameType.Value.GetMinimumCapacity());
                // This uses the current RackingHeight and PalletsPerBay, so a frame change is
                // priced against whatever height module those give at that moment.
                this.DalmetoChoices.FrameCapacity.Value = this.GetFrameCapacityDescription();
            };
            this.DalmetoChoices.BeamType.ValueChanged += () =>
            {
                // The size list is rebuilt first, then the capacity texts read BeamSize.Value,
                // whatever value the rebuild leaves selected.
                this.DalmetoChoices.BeamSize.SetChoices(GetBeamSizesChoices());
                // The range text is read from the selected beam size after the list rebuild, so it
                // describes the size now selected, not the one picked before the type change.
                this.DalmetoChoices.BeamMaxMinCapacity.Value =
                    this.DalmetoChoices.BeamSize.Value.GetCapacityRangeDescription();
                this.DalmetoChoices.BeamCapacity.Value = this.GetBeamCapacityDescription();
            };
            // Does the same two updates as the BeamType handler, without rebuilding the size list.
            this.DalmetoChoices.BeamSize.ValueChanged += () =>
            {
                this.DalmetoChoices.BeamMaxMinCapacity.Value =
                    this.DalmetoChoices.BeamSize.Value.GetCapacityRangeDescription();
                this.DalmetoChoices.BeamCapacity.Value = this.GetBeamCapacityDescription();
            };
            // Beam capacity depends on span, so a width change refreshes it.
            this.DalmetoChoices.RackingWidth.ValueChanged += () =>
            {
                // The width is handed to GetCapacityDescription as its argument, through
                // GetBeamCapacityDescription.
                this.DalmetoChoices.BeamCapacity.Value = this.GetBeamCapacityDescription();
            };
            // Frame capacity depends on height divided by levels, so both height and level changes
            // refresh it.
            this.DalmetoChoices.RackingHeight.ValueChanged += () =>
            {
                this.DalmetoChoices.FrameCapacity.Value = this.GetFrameCapacityDescription();
            };
            this.DalmetoChoices.PalletsPerBay.ValueChanged += () =>
            {
                this.DalmetoChoices.FrameCapacity.Value = this.GetFrameCapacityDescription();
            };
            // The rebuilds run before the visibility switch. They take the Tortatia branches only
            // when the supplier is Tortatia, so for other suppliers the rebuilt lists have the
            // same content as before.
            this.DalmetoChoices.SafetyBarType.ValueChanged += () =>
            {
                // Depth and width ranges depend on the safety-bar type, so these lists are rebuilt
                // here. Height is rebuilt too, though its list depends only on the supplier.
                this.DalmetoChoices.RackingDepth.SetChoices(this.GetChoicesRackingDepth());
                this.DalmetoChoices.RackingWidth.SetChoices(this.GetChoicesRackingWidth());
                this.DalmetoChoices.RackingHeight.SetChoices(this.GetChoicesRackingHeight());
                // Waterfall decking has no per-level bar count, so the quantity field is hidden
                // for it.
                switch (this.DalmetoChoices.SafetyBarType.Value)
                {
                    // Any SafetyBarTypeEnum value other than these two leaves the visibility of
                    // SafetyBarQuantity as it was.
                    case SafetyBarTypeEnum.SafetyBar:
                        this.DalmetoChoices.SafetyBarQuantity.Visible = true;
                        break;
                    case SafetyBarTypeEnum.WaterfallFlareWireMeshDecking:
                        this.DalmetoChoices.SafetyBarQuantity.Visible = false;
                        break;
                }
            };
        }

        /// <summary>
        /// These two values match the two cases handled by the supplier ValueChanged handler. A
        /// value outside them would change no visibility.
        /// </summary>
        protected virtual IList<Choice<RackingSupplierEnum>> GetRackingSuppliers()
        {
            return new[]
            {
                new Choice<RackingSupplierEnum>(RackingSupplierEnum.Others, "Others"),
                new Choice<RackingSupplierEnum>(RackingSupplierEnum.Tortatia, "Tortatia")
            };
        }

        /// <summary>
        /// Unlike the other enum lists, this one is static, so it can be called without an
        /// instance. It holds the two connector values that GetFrameTypesChoices and
        /// GetBeamSizesChoices switch on.
        /// </summary>
        public static IList<Choice<ConnectorTypeEnum>> GetConnectorTypes()
        {
            return new[]
            {
                new Choice<ConnectorTypeEnum>(ConnectorTypeEnum.Redirack, "Redirack"),
                new Choice<ConnectorTypeEnum>(ConnectorTypeEnum.Teardrop, "Teardrop")
            };
        }

        /// <summary>
        /// Only Box and Step are offered, the two beam types GetBeamSizesChoices builds lists for.
        /// </summary>
        protected virtual IList<Choice<BeamTypeEnum>> GetBeamTypes()
        {
            return new[]
            {
                new Choice<BeamTypeEnum>(BeamTypeEnum.Box, "Box Beam"),
                new Choice<BeamTypeEnum>(BeamTypeEnum.Step, "Step Beam")
            };
        }

        /// <summary>
        /// These are the two values that the SafetyBarType handler and the Tortatia depth and width
        /// branches test.
        /// </summary>
        protected virtual IList<Choice<SafetyBarTypeEnum>> GetSafetyBarTypes()
        {
            return new[]
            {
                new Choice<SafetyBarTypeEnum>(SafetyBarTypeEnum.SafetyBar, "SafetyBar"),
                new Choice<SafetyBarTypeEnum>(SafetyBarTypeEnum.WaterfallFlareWireMeshDecking, "Waterfall Flare Wire Mesh Decking")
            };
        }

        /// <summary>
        /// Each choice's label is rebuilt as its plain number, so 0 to 20 show as "0" to "20".
        /// </summary>
        protected virtual IList<Choice<int>> GetSafetyBarQuantityChoices()
        {
            var list = new List<Choice<int>>();
            list.AddRange(ChoiceHelper.GetIntegerChoices(0, 20));
            // Example: the entry for 7 becomes a choice with value 7 and label "7", whatever label
            // GetIntegerChoices gave it.
            return list.Select(choice => new Choice<int>(choice.Value, $"{choice.Value}")).ToList();
        }

        protected virtual IList<Choice<ColorTypeEnum>> GetColorTypes()
        {
            return new[]
            {
                new Choice<ColorTypeEnum>(ColorTypeEnum.BlueMercury, "Blue Mercury"),
                new Choice<ColorTypeEnum>(ColorTypeEnum.LightGray, "Light Gray"),
                new Choice<ColorTypeEnum>(ColorTypeEnum.Orange, "Orange")
            };
        }

        /// <summary>
        /// An empty list is returned if the connector or beam type matches none of the cases.
        /// Teardrop offers fewer box sizes than Redirack, and a different step set that includes
        /// 2.5 x 3.
        /// </summary>
        protected IList<Choice<BeamSize>> GetBeamSizesChoices()
        {
            // The list is filled by connector, then by beam type. Redirack box gives ten sizes,
            // Redirack step four, Teardrop box four and Teardrop step three.
            var measures = new List<BeamSize>();
            switch (this.DalmetoChoices.ConnectorType.Value)
            {
                case ConnectorTypeEnum.Redirack:
                    if (this.DalmetoChoices.BeamType.Value == BeamTypeEnum.Box)
                    {
                        measures.Add(BeamSizes.BeamSize_1_5__X_2_H);
                        measures.Add(BeamSizes.BeamSize_1_5__X_2_5_H);
                        measures.Add(BeamSizes.BeamSize_1_5__X_3_H);
                        measures.Add(BeamSizes.BeamSize_1_5__X_3_5_H);
                        measures.Add(BeamSizes.BeamSize_1_5__X_4_H);
                        measures.Add(BeamSizes.BeamSize_1_5__X_5_H);
                        measures.Add(BeamSizes.BeamSize_2__X_4_H);
                        measures.Add(BeamSizes.BeamSize_2__X_5_H);
                        measures.Add(BeamSizes.BeamSize_2__X_6_H);
                        measures.Add(BeamSizes.BeamSize_2__X_7_H);
                    }
                    else if (this.DalmetoChoices.BeamType.Value == BeamTypeEnum.Step)
                    {
                        measures.Add(BeamSizes.BeamSize_2_5__X_3_625_H);
                        measures.Add(BeamSizes.BeamSize_2_5__X_4_H);
                        measures.Add(BeamSizes.BeamSize_2_5__X_4_5_H);
                        measures.Add(BeamSizes.BeamSize_2_5__X_5_H);
                    }
                    break;
                case ConnectorTypeEnum.Teardrop:
                    if (this.DalmetoChoices.BeamType.Value == BeamTypeEnum.Box)
                    {
                        measures.Add(BeamSizes.BeamSize_1_5__X_2_H);
                        measures.Add(BeamSizes.BeamSize_1_5__X_2_5_H);
                        measures.Add(BeamSizes.BeamSize_1_5__X_3_H);
                        measures.Add(BeamSizes.BeamSize_1_5__X_3_5_H);
                    }
                    else if (this.DalmetoChoices.BeamType.Value == BeamTypeEnum.Step)
                    {
                        measures.Add(BeamSizes.BeamSize_2_5__X_3_H);
                        measures.Add(BeamSizes.BeamSize_2_5__X_3_625_H);
                        measures.Add(BeamSizes.BeamSize_2_5__X_4_H);
                    }
                    break;
            }
            // Each size becomes a choice labelled with its GetDescription text, in the order added
            // above.
            return measures.Select(x => new Choice<BeamSize>(x, x.GetDescription())).ToList();
        }

        /// <summary>
        /// The capacity text is derived from the selected beam size and the current racking width.
        /// </summary>
        public string GetBeamCapacityDescription()
        {
            // This reads BeamSize and RackingWidth at call time, so the text has to be recomputed
            // after either changes, which the BeamType, BeamSize and RackingWidth handlers do.
            return this.DalmetoChoices.BeamSize.Value.GetCapacityDescription(this.DalmetoChoices.RackingWidth.Value);
        }

        public string GetFrameCapacityDescription()
        {
            // Floating-point division; with PalletsPerBay at 0 the whole racking height is one
            // module. Example: 108 / 4 = 27 per level.
            var heightModule = this.DalmetoChoices.PalletsPerBay.Value > 0
                ? this.DalmetoChoices.RackingHeight.Value / this.DalmetoChoices.PalletsPerBay.Value
                : this.DalmetoChoices.RackingHeight.Value;
            // The frame type turns the per-level height into a capacity text. Example: a racking
            // height of 144 over 3 levels gives a module of 48.
            return this.DalmetoChoices.FrameType.Value.CurrentCapacityDescription(heightModule);
        }

        /// <summary>
        /// Builds the same lists as the static overload below, driven by the current connector
        /// value.
        /// </summary>
        protected IList<Choice<DalmetoFrameType>> GetFrameTypesChoices()
        {
            // Both overloads hold the same entries in the same order, so an edit to one needs the
            // same edit to the other to keep them alike.
            var measures = new List<DalmetoFrameType>();
            switch (this.DalmetoChoices.ConnectorType.Value)
            {
                case ConnectorTypeEnum.Redirack:
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA);
                    // Redirack gets fourteen frames in total: four bolted, four bolted knock-down
                    // and six welded.
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA_Knock_Down);
                measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA_Knock_Down);
                measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA_Knock_Down);
                measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA_Knock_Down);
                measures.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_14GA);
                measures.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_13GA);
                measures.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_14GA);
                measures.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_13GA);
                measures.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_13GA);
                    measures.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_12GA);
                    break;
                case ConnectorTypeEnum.Teardrop:
                    measures.Add(DalmetoFrameTypes.Welded_Frame_3_X_1_625_14GA);
                    break;
            }
            // Labels come from each frame's GetDescription. A connector value matching neither
            // case yields an empty list.
            return measures.Select(choice => new Choice<DalmetoFrameType>(choice, choice.GetDescription())).ToList();
        }

        /// <summary>
        /// This static form lets callers without a view model get the frames for a given connector.
        /// Teardrop offers only one welded frame.
        /// </summary>
        public static IList<Choice<DalmetoFrameType>> GetFrameTypesChoices(ConnectorTypeEnum connectorType)
        {
            // Switches on the connectorType argument instead of the view model's ConnectorType, so
            // the result depends on no instance state.
            var measures = new List<DalmetoFrameType>();
            switch (connectorType)
            {
                case ConnectorTypeEnum.Redirack:
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA_Knock_Down);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA_Knock_Down);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA_Knock_Down);
                    measures.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA_Knock_Down);
                    measures.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_14GA);
                    measures.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_13GA);
                    measures.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_14GA);
                    measures.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_13GA);
                    measures.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_13GA);
                    measures.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_12GA);
                    break;
                case ConnectorTypeEnum.Teardrop:
                    measures.Add(DalmetoFrameTypes.Welded_Frame_3_X_1_625_14GA);
                    break;
            }
            return measures.Select(choice => new Choice<DalmetoFrameType>(choice, choice.GetDescription())).ToList();
        }

        protected virtual IList<Choice<double>> GetChoicesFlueSpacer()
        {
            // This is built as an untyped Choice list so it can be merged with
            // Choice.CreateDimensions output before the final conversion to Choice<double>.
            var list = new List<Choice>
            {
                new Choice(0.0, $"{Measure.FormatInches(0)} (Cantilever Only)")
            };
            // Tortatia clients get spacers from 6 to 18 inches, everyone else 6 to 12. A zero
            // option always comes first.
            list.AddRange(MoClientAccess.IsTortatia() ? Choice.CreateDimensions(6, 18, 1) : Choice.CreateDimensions(6, 12, 1));
            // Each entry is rewrapped as Choice<double> and keeps its label, including the
            // Cantilever Only text on the zero entry.
            return list.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        protected virtual IList<Choice<double>> GetCeilingHeight()
        {
            var list = new List<Choice>();
            // Every value from GetDoubleChoices(72, 540) becomes a choice labelled with
            // Measure.FormatInches, so the stored value is in inches.
            foreach (var choice in ChoiceHelper.GetDoubleChoices(72, 540))
            {
                list.Add(new Choice(choice.Value, Measure.FormatInches(choice.Value)));
            }

            return list.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        protected virtual List<Choice<double>> GetChoicesAisleWidth()
        {
            // The arguments are start 60, end 504 and step 6, the grid the constructor default of
            // 156 lies on.
            var choices = Choice.CreateDimensions(60, 504, 6);
            if (!MoClientAccess.IsTortatia())
            {
                // Without the extra width, the generated order is kept as is.
                return choices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
            }

            // Tortatia clients get an extra 122 inch width that the 6 inch steps miss (60, 66 ...
            // 120, 126). The list is then re-sorted so it lands between 120 and 126.
            choices.Add(Choice.CreateDimension(122));
            // OrderBy is a stable sort by value, so the added 122 moves into value order while
            // every other entry keeps its relative place.
            choices = choices.OrderBy(x => x.Value).ToList();

            return choices.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// For Tortatia supply the widths depend on safety-bar type: four fixed decking spans, or 60
        /// to 144 in 6 inch steps for safety bars. Other suppliers get 1 inch steps, with a wider
        /// range for ISC.
        /// </summary>
        public virtual List<Choice<double>> GetChoicesRackingWidth()
        {
            // Collected as untyped choices, then converted to Choice<double> at the end like the
            // other dimension builders.
            var list = new List<Choice>();
            if (this.DalmetoChoices.RackingSupplier.Value == RackingSupplierEnum.Tortatia)
            {
                // For the Tortatia supplier with a SafetyBarType other than the two tested here,
                // the list stays empty.
                if (this.DalmetoChoices.SafetyBarType.Value == SafetyBarTypeEnum.WaterfallFlareWireMeshDecking)
                {
                    // These are fixed spans with hand-written inch labels, so decking widths do
                    // not use the CreateDimensions formatting.
                    list.Add(new Choice(96.0, "96\""));
                    list.Add(new Choice(108.0, "108\""));
                    list.Add(new Choice(120.0, "120\""));
                    list.Add(new Choice(144.0, "144\""));
                }
                else if (this.DalmetoChoices.SafetyBarType.Value == SafetyBarTypeEnum.SafetyBar)
                {
                    foreach (var choice in ChoiceHelper.GetMeasureChoices(60, 144, 6))
                    {
                        // Example: 60, 66, 72 and on up, each labelled with a plain inch mark such
                        // as 72".
                        list.Add(new Choice((double)choice.Value, $"{choice.Value}\""));
                    }
                }
            }
            else if (MoDrawClient.Instance.IsISC)
            {
                // IsISC raises the upper bound from 148 to 205, with 1 inch steps from 36 in both
                // cases.
                list.AddRange(Choice.CreateDimensions(36, 205, 1));
            }
            else
            {
                list.AddRange(Choice.CreateDimensions(36, 148, 1));
            }
            return list.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// ISC clients may have up to 20 bays, others up to 11.
        /// </summary>
        protected virtual IList<Choice<int>> GetChoicesQuantityOfSections()
        {
            // The flag is checked only when this list is built, which in this class happens in
            // InitializeChoices.
            if (MoDrawClient.Instance.IsISC)
            {
                return ChoiceHelper.GetIntegerChoices(1, 20);
            }
            return ChoiceHelper.GetIntegerChoices(1, 11);
        }

        /// <summary>
        /// Tortatia depths are 36 to 48 in 6 inch steps for decking, or 36 to 60 in 2 inch steps for
        /// bars. Other suppliers get 1 inch steps, up to 220 for ISC or 60 otherwise.
        /// </summary>
        protected virtual List<Choice<double>> GetChoicesRackingDepth()
        {
            var list = new List<Choice>();
            if (this.DalmetoChoices.RackingSupplier.Value == RackingSupplierEnum.Tortatia)
            {
                if (this.DalmetoChoices.SafetyBarType.Value == SafetyBarTypeEnum.WaterfallFlareWireMeshDecking)
                {
                    // Decking example: 36, 42 and 48, each labelled with an inch mark.
                    foreach (var choice in ChoiceHelper.GetMeasureChoices(36, 48, 6))
                    {
                        list.Add(new Choice((double)choice.Value, $"{choice.Value}\""));
                    }
                }
                else if (this.DalmetoChoices.SafetyBarType.Value == SafetyBarTypeEnum.SafetyBar)
                {
                    // Bar example: 36, 38, 40 and on in steps of 2 up to 60.
                    foreach (var choice in ChoiceHelper.GetMeasureChoices(36, 60, 2))
                    {
                        list.Add(new Choice((double)choice.Value, $"{choice.Value}\""));
                    }
                }
            }
            else if (MoDrawClient.Instance.IsISC)
            {
                list.AddRange(Choice.CreateDimensions(30, 220, 1));
            }
            else
            {
                list.AddRange(Choice.CreateDimensions(30, 60, 1));
            }

            // All three branches end here in the same conversion, so an empty Tortatia list
            // reaches RackingDepth as an empty choice list.
            return list.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// Tortatia heights go in 12 inch steps from 60 to 288, which keeps the default of 108 on
        /// the list. Other suppliers start at 76 in 1 inch steps.
        /// </summary>
        protected virtual List<Choice<double>> GetChoicesRackingHeight()
        {
            var list = new List<Choice>();
            if (this.DalmetoChoices.RackingSupplier.Value == RackingSupplierEnum.Tortatia)
            {
                // Example: 60, 72, 84, 96, 108 and on in steps of 12 up to 288.
                foreach (var choice in ChoiceHelper.GetMeasureChoices(60, 288, 12))
                {
                    list.Add(new Choice((double)choice.Value, $"{choice.Value}\""));
                }
            }
            else if (MoDrawClient.Instance.IsISC)
            {
                // For IsISC the non-Tortatia upper bound is 420, otherwise 240, both in 1 inch
                // steps.
                list.AddRange(Choice.CreateDimensions(76, 420, 1));
            }
            else
            {
                list.AddRange(Choice.CreateDimensions(76, 240, 1));
            }
            return list.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// The value -1 stands for "Default", which is also the constructor value. 0 means an
        /// explicit count of none.
        /// </summary>
        protected virtual List<Choice<int>> GetCurtainPostsChoices()
        {
            // The values are int literals, matching the (int) conversion in the Select. The -1
            // entry comes first, so Default heads the list.
            return new List<Choice>
            {
                new Choice(-1, "Default"),
                new Choice(0, "0"),
                new Choice(1, "1"),
                new Choice(2, "2"),
                new Choice(3, "3"),
                new Choice(4, "4")
            }.Select(choice => new Choice<int>((int)choice.Value, choice.Description)).ToList();
        }

        protected virtual IList<Choice<double>> GetUprightWidthChoices()
        {
            // The values are written as double literals, matching the (double) conversion below.
            // 3.25 carries the label 3 1/4".
            return new List<Choice>
            {
                new Choice(3.0, "3\""),
                new Choice(3.25, "3 1/4\""),
                new Choice(4.0, "4\"")
            }.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// Choices run from 2 to 7 inches in half-inch steps, read as float and widened to double.
        /// </summary>
        protected virtual IList<Choice<double>> GetBeamHeightChoices()
        {
            // Typed as float choices because GetMeasureChoices is called here with the float step
            // 0.5f.
            var list = new List<Choice<float>>();
            list.AddRange(ChoiceHelper.GetMeasureChoices(2, 7, 0.5f));
            // Halves of whole numbers are exact in float, so widening to double adds no rounding.
            // The interpolated label uses the current culture's number format, for example 2.5"
            // under an English culture.
            return list.Select(choice => new Choice<double>((double)choice.Value, $"{choice.Value}\"")).ToList();
        }

        #endregion
    }
}
