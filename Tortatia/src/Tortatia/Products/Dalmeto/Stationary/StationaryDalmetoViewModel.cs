/*
 * Holds the editable settings for a stationary rack system as DataViewModel wrappers, fills each
 * wrapper with its allowed choices, and copies the values to and from a WizardInfo record through
 * Load and Save. The constructor assigns every wrapper and its default first, because
 * InitializeChoices builds the frame and beam-size lists from the current connector and beam type
 * and the depth and width lists from the safety bar type. InitializeEvents then attaches handlers
 * that rebuild dependent lists and capacity texts when a selection changes. Connector type drives
 * the frame and beam-size lists, beam type narrows the beam sizes, and safety bar type drives
 * depth, width and safety bar visibility. Width, height and levels per bay feed the beam and frame
 * capacity texts, which Save does not write back.
 */
using System.Collections.Generic;
using System.Linq;
using MoDraw;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using Choice = MoDraw.Choice;

namespace Tortatia.Products.Dalmeto.Stationary
{
    /// <summary>
    /// Virtual Load, Save and choice builders let a subclass replace single lists or mappings while
    /// keeping the constructor's order of defaults, then choices, then handlers.
    /// </summary>
    public class StationaryDalmetoViewModel
    {
        /// <summary>
        /// Shown with the title "Quantity of Bays"; its choice list runs from 1 to 20 when
        /// MoDrawClient.Instance.IsISC is true, otherwise from 1 to 11.
        /// </summary>
        public DataViewModel<int> QuantityOfSections { get; set; }
        /// <summary>
        /// A value of 0 is the first entry in its list, labelled as cantilever only.
        /// </summary>
        public DataViewModel<double> FlueSpacer { get; set; }
        public DataViewModel<bool> Tandem { get; set; }
        public DataViewModel<bool> DualAccess { get; set; }
        /// <summary>
        /// Groups the rack selections; every member this class reads is assigned in the constructor
        /// before any choice list is built, since the list builders read ConnectorType, BeamType
        /// and SafetyBarType directly.
        /// </summary>
        public DalmetoChoices DalmetoChoices { get; set; }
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
        /// Typed as an int rather than a bool, unlike the other option flags, and Load and Save
        /// copy it as a number.
        /// </summary>
        public DataViewModel<int> RemoteControl { get; set; }
        public DataViewModel<bool> EPulse { get; set; }
        public DataViewModel<bool> LEDGuard { get; set; }
        public DataViewModel<bool> LadderSecurityKeyswitch { get; set; }
        public DataViewModel<bool> IndustrialRuggedRemoteControl { get; set; }
        /// <summary>
        /// The value -1 is the "Default" entry of GetCurtainPostsChoices; 0 to 4 are explicit
        /// counts.
        /// </summary>
        public DataViewModel<int> CurtainPostsCount { get; set; }

        public StationaryDalmetoViewModel()
        {
            // Each wrapper gets its starting value here, before InitializeChoices, so the list
            // builders that read these values find them set rather than null.
            QuantityOfSections = new DataViewModel<int> { Value = 4, Title = "Quantity of Bays" };
            FlueSpacer = new DataViewModel<double> { Value = 12, Title = "Flue Spacer" };
            Tandem = new DataViewModel<bool> { Value = true, Title = "Back-to-Back" };
            DualAccess = new DataViewModel<bool> { Value = false, Title = "Dual Access" };
            DalmetoChoices = new DalmetoChoices();
            // No Value is given, so the supplier holds the enum's default; Load never sets it and
            // Save writes a fixed supplier instead.
            DalmetoChoices.RackingSupplier = new DataViewModel<RackingSupplierEnum>() { Title = "Racking Supplier" };
            DalmetoChoices.ConnectorType = new DataViewModel<ConnectorTypeEnum>() { Title = "Connector Type", Value = ConnectorTypeEnum.Redirack };
            DalmetoChoices.FrameType = new DataViewModel<DalmetoFrameType> { Title = "Frame Type", Value = DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA };
            // This literal text is what appears until the FrameType handler rebuilds it from the
            // selected frame's maximum and minimum capacity.
            DalmetoChoices.FrameMaxMinCapacity = new DataViewModel<string> { Value = $"24000 - 12800 lbs" };
            DalmetoChoices.BeamType = new DataViewModel<BeamTypeEnum> { Title = "Beam Type", Value = BeamTypeEnum.Box };
            DalmetoChoices.BeamSize = new DataViewModel<BeamSize> { Title = "Beam Size", Value = BeamSizes.BeamSize_1_5__X_2_H };
            // Likewise shown until a BeamType or BeamSize change replaces it with the selected
            // size's capacity range description.
            DalmetoChoices.BeamMaxMinCapacity = new DataViewModel<string> { Value = $"3590 - 600 lbs" };
            DalmetoChoices.SafetyBarType = new DataViewModel<SafetyBarTypeEnum> { Title = "Safety Bar Type", Value = SafetyBarTypeEnum.SafetyBar };
            DalmetoChoices.SafetyBarQuantity = new DataViewModel<int> { Title = "Safety Bars per Level", Value = 2 };
            DalmetoChoices.ColorTypeBeams = new DataViewModel<ColorTypeEnum>() { Title = "Color Beams", Value = ColorTypeEnum.LightGray };
            DalmetoChoices.ColorTypeFrames = new DataViewModel<ColorTypeEnum>() { Title = "Color Frames", Value = ColorTypeEnum.LightGray };
            DalmetoChoices.RackingDepth = new DataViewModel<double>() { Value = 36, Title = "Racking Depth" };
            DalmetoChoices.RackingWidth = new DataViewModel<double>() { Value = 72, Title = "Racking Width" };
            // Literal starting text; the BeamSize, BeamType and RackingWidth handlers overwrite it
            // with GetBeamCapacity's result.
            DalmetoChoices.BeamCapacity = new DataViewModel<string>() { Value = $"Capacity per Beam 2480 lbs" };
            DalmetoChoices.RackingHeight = new DataViewModel<double>()
            {
                Value = 108,
                Title = "Racking Height"
            };
            // Zero levels makes GetFrameCapacity use the whole racking height instead of dividing
            // it.
            DalmetoChoices.PalletsPerBay = new DataViewModel<int>() { Value = 0, Title = "Levels Per Bay" };
            // Literal starting text; FrameType, RackingHeight and PalletsPerBay changes overwrite
            // it through GetFrameCapacity.
            DalmetoChoices.FrameCapacity = new DataViewModel<string>() { Value = $"Frame Capacity 24000 lbs" };
            // Fixed text that neither Load nor Save touches, so it always shows this constructor
            // value.
            RackingLoadCapacityReference = new DataViewModel<string> { Title = "Warning", Value = "Refer to TDS M01.165.012 for Racking Load Capacity" };
            WarningFrameBeam = new DataViewModel<string> { Title = "Warning", Value = "YOU MUST CONTACT TORTATIA TO VALIDATE FRAME AND BEAM CAPACITIES BEFORE SENDING ANY PURCHASE ORDER." };
            WarningRacking = new DataViewModel<string> { Title = "Warning", Value = "RACKING PRICING IS BUDGETARY. PLEASE CONTACT TORTATIA BEFORE SENDING ANY PURCHASE ORDER." };
            CeilingHeight = new DataViewModel<double>() { Value = 120, Title = "Ceiling Height" };
            ShowRackingNotIncluded = new DataViewModel<bool>() { Value = false, Title = "Show Racking Not Included" };
            LaserAlignment = new DataViewModel<bool>() { Value = false, Title = "SICK Laser Alignment Kit" };
            IndustrialPLC = new DataViewModel<bool>() { Value = true, Title = "Industrial PLC on every mobile" };
            InAisleEStop = new DataViewModel<bool>() { Value = false, Title = "In-Aisle E-Stop Kit" };
            SecurityPerimeter = new DataViewModel<bool>() { Value = false, Title = "Security Perimeter" };
            AlarmInterface = new DataViewModel<bool>() { Value = false, Title = "Alarm Interface" };
            RemoteControl = new DataViewModel<int>() { Value = 0, Title = "Remote Control" };
            EPulse = new DataViewModel<bool>() { Value = false, Title = "ePulse™" };
            LEDGuard = new DataViewModel<bool>() { Value = false, Title = "LED Guard" };
            LadderSecurityKeyswitch = new DataViewModel<bool>() { Value = false, Title = "Ladder Security Keyswitch" };
            IndustrialRuggedRemoteControl = new DataViewModel<bool>() { Value = true, Title = "Industrial Rugged Remote Control" };
            // -1 selects the "Default" entry of the curtain posts list rather than a post count.
            CurtainPostsCount = new DataViewModel<int> { Value = -1, Title = "Curtain Posts" };
            // Choices are filled before events are wired, and both run after every wrapper above
            // exists, because the handlers and builders dereference DalmetoChoices members.
            InitializeChoices();
            InitializeEvents();

        }

        /// <summary>
        /// Copies a saved system into the view models. The racking supplier is not read here; Save
        /// always writes Tortatia.
        /// </summary>
        public virtual void Load(WizardInfo system)
        {
            QuantityOfSections.Value = system.QuantityOfSections;
            FlueSpacer.Value = system.FlueSpacer;
            Tandem.Value = system.Tandem;
            DualAccess.Value = system.DualAccess;
            // ConnectorType is assigned before FrameType and BeamSize, and BeamType before
            // BeamSize, so any list rebuild triggered by the connector or beam type handlers is
            // based on the loaded values before the dependent selections are assigned.
            DalmetoChoices.ConnectorType.Value = system.Dalmeto.ConnectorType;
            DalmetoChoices.FrameType.Value = system.Dalmeto.FrameType;
            DalmetoChoices.BeamType.Value = system.Dalmeto.BeamType;
            DalmetoChoices.BeamSize.Value = system.Dalmeto.BeamSize;
            DalmetoChoices.SafetyBarType.Value = system.Dalmeto.SafetyBarType;
            DalmetoChoices.SafetyBarQuantity.Value = system.Dalmeto.SafetyBarQuantity;
            DalmetoChoices.ColorTypeBeams.Value = system.Dalmeto.ColorTypeBeams;
            DalmetoChoices.ColorTypeFrames.Value = system.Dalmeto.ColorTypeFrames;
            // Depth, width and height come from the top level of WizardInfo, not from its Dalmeto
            // part, even though the view keeps them on DalmetoChoices.
            DalmetoChoices.RackingDepth.Value = system.RackingDepth;
            DalmetoChoices.RackingWidth.Value = system.RackingWidth;
            DalmetoChoices.RackingHeight.Value = system.RackingHeight;
            DalmetoChoices.PalletsPerBay.Value = system.PalletsPerBay;
            // Only the two warnings are restored; the capacity texts on DalmetoChoices are not
            // stored and stay whatever the handlers last produced.
            WarningFrameBeam.Value = system.WarningFrameBeam;
            WarningRacking.Value = system.WarningRacking;
            CeilingHeight.Value = system.CeilingHeight;
            ShowRackingNotIncluded.Value = system.ShowRackingNotIncluded;
            LaserAlignment.Value = system.LaserAlignment;
            IndustrialPLC.Value = system.IndustrialPLC;
            InAisleEStop.Value = system.InAisleEStop;
            SecurityPerimeter.Value = system.SecurityPerimeter;
            AlarmInterface.Value = system.AlarmInterface;
            RemoteControl.Value = system.RemoteControl;
            EPulse.Value = system.EPulse;
            LEDGuard.Value = system.LEDGuard;
            LadderSecurityKeyswitch.Value = system.LadderSecurityKeyswitch;
            IndustrialRuggedRemoteControl.Value = system.IndustrialRuggedRemoteControl;
            // A stored -1 restores the "Default" curtain posts entry.
            CurtainPostsCount.Value = system.CurtainPostsCount;

        }
        
        /// <summary>
        /// Writes every selection back to the wizard data. The carriage count is always 1 and the
        /// supplier is always Tortatia, whatever is on screen.
        /// </summary>
        public virtual void Save(WizardInfo system)
        {
            system.QuantityOfCarriages = 1;
            system.QuantityOfSections = QuantityOfSections.Value;
            system.FlueSpacer = FlueSpacer.Value;
            system.Tandem = Tandem.Value;
            system.DualAccess = DualAccess.Value;
            system.Dalmeto.RackingSupplier = RackingSupplierEnum.Tortatia;
            system.Dalmeto.ConnectorType = DalmetoChoices.ConnectorType.Value;
            system.Dalmeto.FrameType = DalmetoChoices.FrameType.Value;
            system.Dalmeto.BeamType = DalmetoChoices.BeamType.Value;
            system.Dalmeto.BeamSize = DalmetoChoices.BeamSize.Value;
            system.Dalmeto.SafetyBarType = DalmetoChoices.SafetyBarType.Value;
            system.Dalmeto.SafetyBarQuantity = DalmetoChoices.SafetyBarQuantity.Value;
            system.Dalmeto.ColorTypeBeams = DalmetoChoices.ColorTypeBeams.Value;
            system.Dalmeto.ColorTypeFrames = DalmetoChoices.ColorTypeFrames.Value;
            // Mirrors Load: dimensions go to the top-level fields while connector, frame, beam,
            // safety bar and color go to system.Dalmeto.
            system.RackingDepth = DalmetoChoices.RackingDepth.Value;
            system.RackingWidth = DalmetoChoices.RackingWidth.Value;
            system.RackingHeight = DalmetoChoices.RackingHeight.Value;
            system.PalletsPerBay = DalmetoChoices.PalletsPerBay.Value;
            // The warning texts round-trip, while RackingLoadCapacityReference and the capacity
            // strings are not written.
            system.WarningFrameBeam = WarningFrameBeam.Value;
            system.WarningRacking = WarningRacking.Value;
            system.CeilingHeight = CeilingHeight.Value;
            system.ShowRackingNotIncluded = ShowRackingNotIncluded.Value;
            system.LaserAlignment = LaserAlignment.Value;
            system.IndustrialPLC = IndustrialPLC.Value;
            system.InAisleEStop = InAisleEStop.Value;
            system.SecurityPerimeter = SecurityPerimeter.Value;
            system.AlarmInterface = AlarmInterface.Value;
            system.RemoteControl = RemoteControl.Value;
            system.EPulse = EPulse.Value;
            system.LEDGuard = LEDGuard.Value;
            system.LadderSecurityKeyswitch = LadderSecurityKeyswitch.Value;
            system.IndustrialRuggedRemoteControl = IndustrialRuggedRemoteControl.Value;
            system.CurtainPostsCount = CurtainPostsCount.Value;
        }
        
        /// <summary>
        /// Replaces every selectable list from the current values; a subclass override changes
        /// which lists the constructor installs.
        /// </summary>
        public virtual void InitializeChoices()
        {
            // The bays list depends on MoDrawClient.Instance.IsISC at the moment this runs.
            QuantityOfSections.SetChoices(GetChoicesQuantityOfSections());
            FlueSpacer.SetChoices(GetChoicesFlueSpacer());
            // Depth, width and height lists depend on the SafetyBarType value set in the
            // constructor or by a later change.
            DalmetoChoices.RackingDepth.SetChoices(GetChoicesRackingDepth());
            DalmetoChoices.RackingWidth.SetChoices(GetChoicesRackingWidth());
            DalmetoChoices.RackingHeight.SetChoices(GetChoicesRackingHeight());
            // Levels per bay start at 0 so the constructor default of 0 is a valid selection.
            DalmetoChoices.PalletsPerBay.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            CeilingHeight.SetChoices(GetCeilingHeight());
            CurtainPostsCount.SetChoices(GetCurtainPostsChoices());
            // Connector types come from the static builder, the same list other code can get
            // without an instance.
            DalmetoChoices.ConnectorType.SetChoices(GetConnectorTypes());
            DalmetoChoices.BeamType.SetChoices(GetBeamTypes());
            // The frame and beam-size lists are built from the connector and beam type defaults
            // assigned just above in the constructor.
            DalmetoChoices.FrameType.SetChoices(GetFrameTypesChoices());
            DalmetoChoices.BeamSize.SetChoices(GetBeamSizesChoices());
            DalmetoChoices.SafetyBarType.SetChoices(GetSafetyBarTypes());
            DalmetoChoices.SafetyBarQuantity.SetChoices(GetSafetyBarQuantityChoices());
            // Frames and beams each receive their own list instance from separate calls to
            // GetColorTypes.
            DalmetoChoices.ColorTypeFrames.SetChoices(GetColorTypes());
            DalmetoChoices.ColorTypeBeams.SetChoices(GetColorTypes());
        }

        public virtual void InitializeEvents()
        {

            // A connector change alters both the frame and beam-size lists, because each builder
            // switches on ConnectorType; capacity texts are refreshed only when FrameType or
            // BeamSize then raise their own events.
            DalmetoChoices.ConnectorType.ValueChanged += () =>
            {
                DalmetoChoices.FrameType.SetChoices(GetFrameTypesChoices());
                DalmetoChoices.BeamSize.SetChoices(GetBeamSizesChoices());
            };

            // Both frame texts come from the selected frame: the range from its maximum and
            // minimum capacity, the current value from GetFrameCapacity using height and levels
            // per bay.
            DalmetoChoices.FrameType.ValueChanged += () =>
            {
                DalmetoChoices.FrameMaxMinCapacity.Value = $"{DalmetoChoices.FrameType.Value.GetMaximumCapacity()} - {DalmetoChoices.FrameType.Value.GetMinimumCapacity()} lbs";
                DalmetoChoices.FrameCapacity.Value = $"Frame Capacity {GetFrameCapacity()} lbs";
            };

            // A beam type change first rebuilds the size list for the current connector, then
            // rereads BeamSize.Value to refresh the range and per-beam texts.
            DalmetoChoices.BeamType.ValueChanged += () =>
            {
                DalmetoChoices.BeamSize.SetChoices(GetBeamSizesChoices());
                DalmetoChoices.BeamMaxMinCapacity.Value = DalmetoChoices.BeamSize.Value.GetCapacityRangeDescription();
                DalmetoChoices.BeamCapacity.Value = $"Capacity per Beam {GetBeamCapacity()} lbs";
            };

            // Refreshes both beam texts from the newly selected size and the current racking
            // width.
            DalmetoChoices.BeamSize.ValueChanged += () =>
            {
                DalmetoChoices.BeamMaxMinCapacity.Value = DalmetoChoices.BeamSize.Value.GetCapacityRangeDescription();
                DalmetoChoices.BeamCapacity.Value = $"Capacity per Beam {GetBeamCapacity()} lbs";
            };

            // Beam capacity depends on width, so a width change recomputes it through
            // GetBeamCapacity with no argument.
            DalmetoChoices.RackingWidth.ValueChanged += () =>
            {
                DalmetoChoices.BeamCapacity.Value = $"Capacity per Beam {GetBeamCapacity()} lbs";
            };

            // Frame capacity depends on height per level, so both height and level count changes
            // recompute it.
            DalmetoChoices.RackingHeight.ValueChanged += () =>
            {
                DalmetoChoices.FrameCapacity.Value = $"Frame Capacity {GetFrameCapacity()} lbs";
            };

            DalmetoChoices.PalletsPerBay.ValueChanged += () =>
            {
                DalmetoChoices.FrameCapacity.Value = $"Frame Capacity {GetFrameCapacity()} lbs";
            };

            // Changing the safety bar type swaps the depth and width lists between the decking and
            // safety bar ranges; the height list is rebuilt too, though its range does not depend
            // on this type.
            DalmetoChoices.SafetyBarType.ValueChanged += () =>
            {
                DalmetoChoices.RackingDepth.SetChoices(GetChoicesRackingDepth());
                DalmetoChoices.RackingWidth.SetChoices(GetChoicesRackingWidth());
                DalmetoChoices.RackingHeight.SetChoices(GetChoicesRackingHeight());

                // Only the two listed types change visibility; any other value leaves the quantity
                // field as it was.
                switch (DalmetoChoices.SafetyBarType.Value)
                {
                    case SafetyBarTypeEnum.SafetyBar:
                        DalmetoChoices.SafetyBarQuantity.Visible = true;
                        break;

                    // With wire mesh decking the safety bar quantity is hidden, though its value
                    // is kept and still saved.
                    case SafetyBarTypeEnum.WaterfallFlareWireMeshDecking:
                        DalmetoChoices.SafetyBarQuantity.Visible = false;
                        break;
                }
            };
        }

        /// <summary>
        /// Offers the two supplier values; the constructor gives the supplier wrapper no list and
        /// Save overrides its value.
        /// </summary>
        protected virtual IList<Choice<RackingSupplierEnum>> GetRackingSuppliers()
        {
            var list = new List<Choice<RackingSupplierEnum>>
            {
                new Choice<RackingSupplierEnum>(RackingSupplierEnum.Others, "Others"),
                new Choice<RackingSupplierEnum>(RackingSupplierEnum.Tortatia, "Tortatia")

            };

            return list;


        }

        /// <summary>
        /// Static so the same connector list is available without constructing the view model.
        /// </summary>
        public static IList<Choice<ConnectorTypeEnum>> GetConnectorTypes()
        {
            var list = new List<Choice<ConnectorTypeEnum>>
            {
                new Choice<ConnectorTypeEnum>(ConnectorTypeEnum.Redirack, "Redirack"),
                new Choice<ConnectorTypeEnum>(ConnectorTypeEnum.Teardrop, "Teardrop")
            };

            return list;


        }
        protected virtual IList<Choice<BeamTypeEnum>> GetBeamTypes()
        {
            var list = new List<Choice<BeamTypeEnum>>
            {
                new Choice<BeamTypeEnum>(BeamTypeEnum.Box, "Box Beam"),
                new Choice<BeamTypeEnum>(BeamTypeEnum.Step, "Step Beam")
            };

            return list;
        }

        protected virtual IList<Choice<SafetyBarTypeEnum>> GetSafetyBarTypes()
        {
            var list = new List<Choice<SafetyBarTypeEnum>>
            {
                new Choice<SafetyBarTypeEnum>(SafetyBarTypeEnum.SafetyBar, "SafetyBar"),
                new Choice<SafetyBarTypeEnum>(SafetyBarTypeEnum.WaterfallFlareWireMeshDecking, "Waterfall Flare Wire Mesh Decking")

            };

            return list;
        }
        /// <summary>
        /// Builds integers from 0 to 20 and relabels each with its plain number, replacing whatever
        /// description ChoiceHelper supplies.
        /// </summary>
        protected virtual IList<Choice<int>> GetSafetyBarQuantityChoices()
        {

            var listInit = new List<Choice<int>> { };
            listInit.AddRange(ChoiceHelper.GetIntegerChoices(0, 20));

            var list = listInit.Select(choice => new Choice<int>(choice.Value, $"{choice.Value}")).ToList();

            return list;
        }

        protected virtual IList<Choice<ColorTypeEnum>> GetColorTypes()
        {
            var list = new List<Choice<ColorTypeEnum>>
            {
                new Choice<ColorTypeEnum>(ColorTypeEnum.BlueMercury, "Blue Mercury"),
                new Choice<ColorTypeEnum>(ColorTypeEnum.LightGray, "Light Gray"),
                new Choice<ColorTypeEnum>(ColorTypeEnum.Orange, "Orange")
            };

            return list;
        }

        /// <summary>
        /// Beam sizes depend on both connector and beam type: Redirack with box beams offers ten
        /// sizes, Redirack with step beams four, Teardrop with box beams four and Teardrop with
        /// step beams three. Any other combination leaves the list empty, and each label comes from
        /// the size's GetDescription.
        /// </summary>
        protected IList<Choice<BeamSize>> GetBeamSizesChoices()
        {
            var list = new List<BeamSize>();

            switch (DalmetoChoices.ConnectorType.Value)
            {
                case ConnectorTypeEnum.Redirack:
                    if (DalmetoChoices.BeamType.Value == BeamTypeEnum.Box)
                    {
                        list.Add(BeamSizes.BeamSize_1_5__X_2_H);
                        list.Add(BeamSizes.BeamSize_1_5__X_2_5_H);
                        list.Add(BeamSizes.BeamSize_1_5__X_3_H);
                        list.Add(BeamSizes.BeamSize_1_5__X_3_5_H);
                        list.Add(BeamSizes.BeamSize_1_5__X_4_H);
                        list.Add(BeamSizes.BeamSize_1_5__X_5_H);
                        list.Add(BeamSizes.BeamSize_2__X_4_H);
                        list.Add(BeamSizes.BeamSize_2__X_5_H);
                        list.Add(BeamSizes.BeamSize_2__X_6_H);
                        list.Add(BeamSizes.BeamSize_2__X_7_H);

                    }
                    else if (DalmetoChoices.BeamType.Value == BeamTypeEnum.Step)
                    {
                        list.Add(BeamSizes.BeamSize_2_5__X_3_625_H);
                        list.Add(BeamSizes.BeamSize_2_5__X_4_H);
                        list.Add(BeamSizes.BeamSize_2_5__X_4_5_H);
                        list.Add(BeamSizes.BeamSize_2_5__X_5_H);
                    }
                    break;
                case ConnectorTypeEnum.Teardrop:
                    if (DalmetoChoices.BeamType.Value == BeamTypeEnum.Box)
                    {
                        list.Add(BeamSizes.BeamSize_1_5__X_2_H);
                        list.Add(BeamSizes.BeamSize_1_5__X_2_5_H);
                        list.Add(BeamSizes.BeamSize_1_5__X_3_H);
                        list.Add(BeamSizes.BeamSize_1_5__X_3_5_H);
                    }
                    else if (DalmetoChoices.BeamType.Value == BeamTypeEnum.Step)
                    {
                        list.Add(BeamSizes.BeamSize_2_5__X_3_H);
                        list.Add(BeamSizes.BeamSize_2_5__X_3_625_H);
                        list.Add(BeamSizes.BeamSize_2_5__X_4_H);
                    }
                    break;
            }

            // Converts the chosen sizes into choices in the order they were added above, which is
            // the order shown.
            return list.Select(x => new Choice<BeamSize>(x, x.GetDescription())).ToList();
        }

        /// <summary>
        /// A positive rackingWidth overrides the selection: GetBeamCapacity(96) describes capacity
        /// at 96 even when 72 is selected. Zero or a negative argument falls back to the selected
        /// RackingWidth, so GetBeamCapacity() at the default gives the capacity at 72.
        /// </summary>
        public string GetBeamCapacity(double rackingWidth = 0)
        {
            if (rackingWidth > 0)
            {
                return DalmetoChoices.BeamSize.Value.GetCapacityDescription(rackingWidth);
            }

            return DalmetoChoices.BeamSize.Value.GetCapacityDescription(DalmetoChoices.RackingWidth.Value);
        }

        /// <summary>
        /// Divides the racking height by the number of levels to get height per level and asks the
        /// selected frame for its capacity at that spacing.
        /// </summary>
        public string GetFrameCapacity()
        {
            // With the defaults, 0 levels gives 108 unchanged; with 3 levels 108 / 3 gives 36, and
            // with 5 levels the double division gives 21.6. The zero check also keeps the division
            // from running with a zero divisor.
            var rackinHeightPerBay = DalmetoChoices.PalletsPerBay.Value > 0
                ? DalmetoChoices.RackingHeight.Value / DalmetoChoices.PalletsPerBay.Value
                : DalmetoChoices.RackingHeight.Value;
            return DalmetoChoices.FrameType.Value.CurrentCapacityDescription(rackinHeightPerBay);
        }

        /// <summary>
        /// Instance form reads the connector from DalmetoChoices; it returns the same fourteen
        /// Redirack frames or single Teardrop frame as the static overload, and an empty list for
        /// any other connector.
        /// </summary>
        protected IList<Choice<DalmetoFrameType>> GetFrameTypesChoices()
        {
            var list = new List<DalmetoFrameType>();

            switch (DalmetoChoices.ConnectorType.Value)
            {
                case ConnectorTypeEnum.Redirack:
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA_Knock_Down);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA_Knock_Down);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA_Knock_Down);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA_Knock_Down);
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_14GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_13GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_14GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_13GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_13GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_12GA);
                    break;
                case ConnectorTypeEnum.Teardrop:
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_X_1_625_14GA);
                    break;
            }

            return list.Select(choice => new Choice<DalmetoFrameType>(choice, choice.GetDescription())).ToList();
        }



        /// <summary>
        /// Static form of the frame list for a connector passed in by the caller; the two overloads
        /// hold the same entries and must be edited together to stay alike.
        /// </summary>
        public static IList<Choice<DalmetoFrameType>> GetFrameTypesChoices(ConnectorTypeEnum connectorType)
        {
            var list = new List<DalmetoFrameType>();

            switch (connectorType)
            {
                case ConnectorTypeEnum.Redirack:
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA_Knock_Down);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_14GA_Knock_Down);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_13GA_Knock_Down);
                    list.Add(DalmetoFrameTypes.Bolted_Frame_3_25_X_3_25_12GA_Knock_Down);
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_14GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_2_13GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_14GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_25_X_3_25_13GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_13GA);
                    list.Add(DalmetoFrameTypes.Welded_Frame_4_X_3_12GA);
                    break;
                case ConnectorTypeEnum.Teardrop:
                    list.Add(DalmetoFrameTypes.Welded_Frame_3_X_1_625_14GA);
                    break;
            }

            return list.Select(choice => new Choice<DalmetoFrameType>(choice, choice.GetDescription())).ToList();
        }

        /// <summary>
        /// The first entry is a zero spacer labelled as cantilever only. The remaining range goes
        /// up to 18 for Tortatia clients and up to 12 for everyone else.
        /// </summary>
        protected virtual IList<Choice<double>> GetChoicesFlueSpacer()
        {
            // The zero spacer is written as 0d so its value is a double like the dimension
            // entries, matching the (double) conversion applied to every entry below.
            var listInit = new List<Choice>() { new Choice(0d, $"{Measure.FormatInches(0)} (Cantilever Only)") };

            // The upper limit of the spacer range depends on MoClientAccess.IsTortatia(), 18 when
            // it is true and 12 otherwise.
            listInit.AddRange(MoClientAccess.IsTortatia() ? Choice.CreateDimensions(6, 18) : Choice.CreateDimensions(6, 12));

            var list = listInit.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();

            return list;
        }

        /// <summary>
        /// Ceiling heights come from ChoiceHelper between 72 and 540 and are relabelled with
        /// Measure.FormatInches.
        /// </summary>
        protected virtual IList<Choice<double>> GetCeilingHeight()
        {
            var listInit = new List<Choice>();

            foreach (var value in ChoiceHelper.GetDoubleChoices(72, 540))
            {
                listInit.Add(new Choice(value.Value, Measure.FormatInches(value.Value)));
            }
            var list = listInit.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();

            return list;
        }

        /// <summary>
        /// Width options depend on the safety bar type: wire mesh decking offers only 96, 108, 120
        /// and 144, while safety bars use the measure helper from 60 to 144 with 6. Any other type
        /// produces an empty list.
        /// </summary>
        public virtual List<Choice<double>> GetChoicesRackingWidth()
        {
            var items = new List<Choice>();
            if (DalmetoChoices.SafetyBarType.Value == SafetyBarTypeEnum.WaterfallFlareWireMeshDecking)
            {
                items.Add(new Choice(96d, "96\""));
                items.Add(new Choice(108d, "108\""));
                items.Add(new Choice(120d, "120\""));
                items.Add(new Choice(144d, "144\""));

            }
            else if (DalmetoChoices.SafetyBarType.Value == SafetyBarTypeEnum.SafetyBar)
            {
                foreach (var value in ChoiceHelper.GetMeasureChoices(60, 144, 6))
                {
                    // Each label is the number followed by an inch mark, for example 72 shown with
                    // a trailing double quote.
                    items.Add(new Choice((double)value.Value, $"{value.Value}\""));
                }
            }
            return items.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();

        }

        /// <summary>
        /// The number of bays offered depends on MoDrawClient.Instance.IsISC, read once when the
        /// choices are built.
        /// </summary>
        protected virtual IList<Choice<int>> GetChoicesQuantityOfSections()
        {
            if (MoDrawClient.Instance.IsISC)
            {
                return ChoiceHelper.GetIntegerChoices(1, 20);
            }

            return ChoiceHelper.GetIntegerChoices(1, 11);
        }

        /// <summary>
        /// Depth options depend on the safety bar type: decking uses the measure helper from 36 to
        /// 48 with 6, safety bars from 36 to 60 with 2, and any other type yields an empty list.
        /// </summary>
        protected virtual List<Choice<double>> GetChoicesRackingDepth()
        {
            var items = new List<Choice>();

            if (DalmetoChoices.SafetyBarType.Value == SafetyBarTypeEnum.WaterfallFlareWireMeshDecking)
            {
                foreach (var value in ChoiceHelper.GetMeasureChoices(36, 48, 6))
                {
                    items.Add(new Choice((double)value.Value, $"{value.Value}\""));
                }
            }
            else if (DalmetoChoices.SafetyBarType.Value == SafetyBarTypeEnum.SafetyBar)
            {
                foreach (var value in ChoiceHelper.GetMeasureChoices(36, 60, 2))
                {
                    items.Add(new Choice((double)value.Value, $"{value.Value}\""));
                }
            }

            return items.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// Heights use the measure helper from 60 to 288 with 12 whatever the safety bar type, even
        /// though the SafetyBarType handler rebuilds this list.
        /// </summary>
        protected virtual List<Choice<double>> GetChoicesRackingHeight()
        {
            var items = new List<Choice>();

            foreach (var value in ChoiceHelper.GetMeasureChoices(60, 288, 12))
            {
                items.Add(new Choice((double)value.Value, $"{value.Value}\""));
            }


            return items.Select(choice => new Choice<double>((double)choice.Value, choice.Description)).ToList();
        }

        /// <summary>
        /// -1 comes first as the "Default" entry and matches the constructor's starting value; 0 to
        /// 4 are explicit post counts.
        /// </summary>
        protected virtual List<Choice<int>> GetCurtainPostsChoices()
        {
            var list = new List<Choice>()
            {
                new Choice(-1, "Default"),
                new Choice(0, "0"),
                new Choice(1, "1"),
                new Choice(2, "2"),
                new Choice(3, "3"),
                new Choice(4, "4")
            };

            // Each value is converted with an (int) cast, so every entry above is written as an
            // int literal.
            return list.Select(choice => new Choice<int>((int)choice.Value, choice.Description)).ToList();
        }
    }
}
