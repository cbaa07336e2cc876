/*
 * Edits a GreenRakSystem through one bindable field per setting. The constructor creates the
 * fields, fills their choice lists from the current racking, beam and handle selections, and then
 * attaches change handlers so that dependent lists refresh when a selection changes. Load copies
 * the system's state into the fields. Save writes the fields back; for a new system it also lays
 * out rows from AddingRows, and it finishes with Build and Initialize. SaveCommand and
 * CancelCommand only close the window with true or false; Save is a separate public call.
 * CurrentShelving is rebuilt from Racking.Value each time it is read, so every lookup reflects the
 * latest racking selection.
 */
using Foundation;
using static Foundation.UnitSystem;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.GreenRak;
using Tortatia.Products.GrowRakBolted;
using Tortatia.Products.Shared;
using Tortatia.Products.GREENWALK;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Utils.Core;

namespace Tortatia.Products.GreenRak2
{
    public class GreenRakViewModel
    {
        /// <summary>
        /// The edited model: Load reads from it and Save writes into it. Inside this class the name
        /// System binds to this property, not to the System namespace.
        /// </summary>
        private GreenRakSystem System { get; }

        public string Title { get; }
        /// <summary>
        /// Round-trips through System.SystemRef: Load reads GetCount and Save writes SetCount.
        /// </summary>
        public DataViewModel<int> Count { get; }

        public DataViewModel<string> Racking { get; }

        /// <summary>
        /// Its BeforeUpdate hook points at this class's BeforeUpdate, which checks the length
        /// against the allowed range.
        /// </summary>
        public CarriageLengthViewModel CarriageLength { get; }

        public DataViewModel<float> RackingHeight { get; }

        public DataViewModel<int> LevelsPerBay { get; }

        public DataViewModel<string> BeamType { get; }

        public DataViewModel<float> RackingDepth { get; }

        public AddingRowsViewModel AddingRows { get; }

        public DataViewModel<string> HandleColor { get; }

        public DataViewModel<bool> DualAccess { get; }

        public DataViewModel<bool> TopBeam { get; }

        /// <summary>
        /// Loaded from and saved to System.TopShelfOptions; its choices follow the racking's
        /// default top shelf.
        /// </summary>
        public ShelfOptionsViewModel TopBeamOptions { get; }

        /// <summary>
        /// Loaded from and saved to System.DefaultOption; the light support option is turned off
        /// for it in the constructor.
        /// </summary>
        public ShelfOptionsViewModel BeamOptions { get; }

        public DataViewModel<GreenRakSystem.RailTypeEnum> RailType { get; }

        public DataViewModel<GreenRakSystem.RailCalculationEnum> RailCalculation { get; }

        public DataViewModel<bool> SkipValidateSeismicRail { get; }

        /// <summary>
        /// Its title carries a notice, and its value is only true while RailCalculation is Minimum.
        /// It is set in Load and in the RailCalculation handler but is never written back by Save.
        /// </summary>
        public DataViewModel<bool> MinimumText { get; }

        public DataViewModel<GreenRakSystem.HandleTypeEnum> HandleType { get;}

        public DataViewModel<bool> NoGrout { get; }

        public DataViewModel<bool> ShowOverallCanopy { get; }

        public DataViewModel<bool> AddSpeedDeck { get; }

        /// <summary>
        /// Read once in the constructor from MoClientAccess.
        /// </summary>
        public bool HasGreenWalkAccess { get; }
        /// <summary>
        /// Save reads Value.Value, so the value must be non-null at save time; it starts as false.
        /// </summary>
        public DataViewModel<bool?> AddGreenWalk { get; set; }
        public GreenWalkViewModel GreenWalkViewModel { get; set; }

        public DataViewModel<bool> IsGrowRakBoltedPreassembled { get; }

        /// <summary>
        /// Determine if this is a new GreenRak so items can be added by default.
        /// </summary>
        public bool IsNew { get; set; }

        public ICommand SaveCommand { get; }

        public ICommand CancelCommand { get; }

        /// <summary>
        /// Builds a new shelving object from Racking.Value with a null system on every read, so any
        /// cached result would go stale when the racking changes.
        /// </summary>
        private AbstractShelving CurrentShelving => AbstractShelving.CreateShelving(null, Racking.Value);

        /// <summary>
        /// Uses the support type of the first available shelf support option. It falls back to
        /// HOOKED when there is no shelving, no option list or an empty list.
        /// </summary>
        private ShelfSupport.SupportType SupportType => CurrentShelving?.GetAvailableShelfSupportOption()?.FirstOrDefault()?.SupportType ?? ShelfSupport.SupportType.HOOKED;

        /// <summary>
        /// All fields are created before InitializeChoices, because that method reads their values
        /// (for example HandleType in GetHandleColors). InitializeEvents runs last, so none of the
        /// change handlers are attached while the first choice lists are set.
        /// </summary>
        public GreenRakViewModel(GreenRakSystem system)
        {
            System = system;
            Title = "GREENRAK";
            Count = new DataViewModel<int>() { Title = "System Count" };
            Racking = new DataViewModel<string>() { Title = "Racking" };
            CarriageLength = new CarriageLengthViewModel() { BeforeUpdate = BeforeUpdate };
            RackingHeight = new DataViewModel<float>() { Title = "Racking Height" };
            LevelsPerBay = new DataViewModel<int>() { Title = "Levels per Bay" };
            BeamType = new DataViewModel<string>() { Title = "Beam Type" };
            RackingDepth = new DataViewModel<float>() { Title = "Racking Depth" };
            AddingRows = new AddingRowsViewModel();
            HandleType = new DataViewModel<GreenRakSystem.HandleTypeEnum>() { Title = "Handle Type" };
            HandleColor = new DataViewModel<string>() { Title = "Handle Color" };
            DualAccess = new DataViewModel<bool>() { Title = "Dual Access" };
            TopBeam = new DataViewModel<bool>() { Title = "Top Beam" };
            TopBeamOptions = new ShelfOptionsViewModel();
            BeamOptions = new ShelfOptionsViewModel() { AllowLightSupportOption = false };
            RailType = new DataViewModel<GreenRakSystem.RailTypeEnum>() { Title = "Rail Type" };
            RailCalculation = new DataViewModel<GreenRakSystem.RailCalculationEnum>() { Title = "Rail Calculation" };
            SkipValidateSeismicRail = new DataViewModel<bool>() { Title = "Ignore Seismic Rail Validation" };
            MinimumText = new DataViewModel<bool>()
            {
                Title = "Requires a floor levelness of 5/16\" maximum variation over 10'."
            };
            NoGrout = new DataViewModel<bool>() { Title = "No Grout" };
            ShowOverallCanopy = new DataViewModel<bool>() { Title = "Show Overall Canopy" };
            AddSpeedDeck = new DataViewModel<bool>() { Title = "Add SpeedDeck" };
            // The SpeedDeck option is shown only when the client access check allows it.
            AddSpeedDeck.Visible = MoClientAccess.HasSpeedDeck();
            HasGreenWalkAccess = MoClientAccess.HasGreenWalk();
            // Visible starts as null, and the ValueChanged handler later switches it between true
            // and null.
            AddGreenWalk = new DataViewModel<bool?>() { Title = "Add GreenWalk", Value = false, Visible = null};
            GreenWalkViewModel = new GreenWalkViewModel();
            IsGrowRakBoltedPreassembled = new DataViewModel<bool>() { Title = "GrowRak Bolted Preassembled" };
            // The command can execute only when MoClientAccess.CanEditDocument allows it.
            SaveCommand = new DelegateCommand(SaveWindow, MoClientAccess.CanEditDocument);
            CancelCommand = new DelegateCommand(Cancel);
            InitializeChoices();
            InitializeEvents();
        }

        /// <summary>
        /// Racking is assigned first, so when its value changes, its handler refreshes the height,
        /// depth, beam and length choices before those values are assigned below.
        /// </summary>
        public void Load()
        {
            Racking.Value = System.GeneralOption.Shelving;
            // The stored carriage length is split into section widths for the three section
            // pickers.
            CarriageLength.SetSections(System.GeneralOption.CarriageLength.Value.GetSectionWidths());
            RackingHeight.Value = System.DefaultOption.Height.Value;
            LevelsPerBay.Value = System.DefaultOption.Tiers;
            BeamType.Value = System.DefaultOption.ShelfType;
            RackingDepth.Value = System.DefaultOption.ShelfDepth.Value;
            // Only a Steel canopy top shows as checked; any other type loads as unchecked.
            TopBeam.Value = System.GeneralOption.CanopyTopType.Value == CanopyTop.TypeEnum.Steel;
            HandleType.Value = System.HandleType;
            HandleColor.Value = System.HandleOption.Value.Color;
            DualAccess.Value = System.GeneralOption.DualAccess;
            TopBeamOptions.Load(System, System.TopShelfOptions);
            BeamOptions.Load(System, System.DefaultOption);
            RailType.Value = System.RailType;
            RailCalculation.Value = System.RailCalculation;
            SkipValidateSeismicRail.Value = System.SkipValidateSeismicRail;
            // Derived here rather than stored, matching the RailCalculation handler.
            MinimumText.Value = System.RailCalculation == GreenRakSystem.RailCalculationEnum.Minimum;
            NoGrout.Value = System.NoGrout;
            ShowOverallCanopy.Value = System.ShowOverallCanopy;
            AddSpeedDeck.Value = System.AddSpeedDeck;
            AddGreenWalk.Value = System.AddGreenWalk;
            GreenWalkViewModel.Load(System.GreenWalk);
            IsGrowRakBoltedPreassembled.Value = System.IsPreassembledShelving;
            IsNew = System.IsNew;
            Count.Value = System.SystemRef.GetCount();

            // A new system gets starter rows: 3 single-face mobile carriages, no fixed or
            // double-face carriages, and one aisle 48 wide. Save turns these into rows.
            if (System.IsNew)
            {
                AddingRows.CountSingleFaceFixed.Value = 0;
                AddingRows.CountSingleFaceMobile.Value = 3;
                AddingRows.CountDoubleFaceFixed.Value = 0;
                AddingRows.CountDoubleFaceMobile.Value = 0;
                AddingRows.AisleCount.Value = 1;
                AddingRows.AisleWidth.Value = 48;
            }
        }

        /// <summary>
        /// The writes mirror Load field by field. The row rebuild for new systems comes after all
        /// options are written, and Build and Initialize run last, so they see the final state.
        /// </summary>
        public void Save()
        {
            System.GeneralOption.Shelving = Racking.Value;
            System.GeneralOption.CarriageLength.Value = CarriageLength.GetCarriageLength();
            System.DefaultOption.Height.Value = RackingHeight.Value;
            System.DefaultOption.Tiers = LevelsPerBay.Value;
            System.DefaultOption.ShelfType = BeamType.Value;
            System.DefaultOption.ShelfDepth.Value = RackingDepth.Value;
            // Checked maps to Steel and unchecked to Expanded. A system loaded with any other
            // canopy type is saved as Expanded.
            System.GeneralOption.CanopyTopType.Value = TopBeam.Value ? CanopyTop.TypeEnum.Steel : CanopyTop.TypeEnum.Expanded;
            System.HandleType = HandleType.Value;
            System.HandleOption.Value.Color = HandleColor.Value;
            System.GeneralOption.DualAccess = DualAccess.Value;
            TopBeamOptions.Save(System, System.TopShelfOptions);
            BeamOptions.Save(System, System.DefaultOption);
            System.RailType = RailType.Value;
            System.RailCalculation = RailCalculation.Value;
            System.SkipValidateSeismicRail = SkipValidateSeismicRail.Value;
            System.NoGrout = NoGrout.Value;
            System.ShowOverallCanopy = ShowOverallCanopy.Value;
            System.AddSpeedDeck = AddSpeedDeck.Value;
            System.AddGreenWalk = AddGreenWalk.Value.Value;
            // The GreenWalk settings are saved with the total carriage length, read again from the
            // section pickers.
            System.GreenWalk = GreenWalkViewModel.Save(CarriageLength.GetCarriageLength().Length);
            System.IsPreassembledShelving = IsGrowRakBoltedPreassembled.Value;
            System.SystemRef.SetCount(Count.Value);

            // Existing rows are cleared and then rebuilt from the counts. The two flags are
            // double-face and mobile, in that order. With Load's defaults this yields three
            // single-face mobile carriages and one 48-wide aisle before AutoArrange.
            if (System.IsNew)
            {
                System.ClearRows();
                System.SetCarriageCount(AddingRows.CountDoubleFaceMobile.Value, true, true);
                System.SetCarriageCount(AddingRows.CountSingleFaceMobile.Value, false, true);
                System.SetCarriageCount(AddingRows.CountDoubleFaceFixed.Value, true, false);
                System.SetCarriageCount(AddingRows.CountSingleFaceFixed.Value, false, false);
                System.SetAisleCount(AddingRows.AisleCount.Value, AddingRows.AisleWidth.Value);
                System.AutoArrange();
            }

            System.Build();
            System.Initialize();
        }

        private void SaveWindow()
        {
            // Closes the window with true. Writing the changes is left to whoever calls Save.
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        /// <summary>
        /// The order matters: Racking choices come before the lists derived from CurrentShelving,
        /// BeamType choices come before BeamOptions reads BeamType.Value, HandleType comes before
        /// HandleColor, and RailType comes before RailCalculation, which depends on it.
        /// </summary>
        private void InitializeChoices()
        {
            // Only enabled when the IsTortatia check passes.
            SkipValidateSeismicRail.Enabled = MoClientAccess.IsTortatia();
            NoGrout.Visible = IsGroutVisible();
            Racking.SetChoices(GetRackingChoices());
            RackingHeight.SetChoices(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableHeights()));
            RackingDepth.SetChoices(GetRackingDepthChoices());
            // The "GROWRAKBOLTED.SHELF.LOOPAIR" shelf type is excluded from beam choices. The
            // Racking handler applies the same filter.
            BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs().Where(x => x.ShelfType != "GROWRAKBOLTED.SHELF.LOOPAIR")));
            LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
            CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
            // The four carriage counts and the aisle count share the same integer choice list
            // built from 0 and 10.
            AddingRows.CountSingleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.CountSingleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.CountDoubleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.CountDoubleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.AisleCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            // Aisle widths come from measure choices built with the arguments 24, 96 and 6.
            AddingRows.AisleWidth.SetChoices(ChoiceHelper.GetMeasureChoices(24, 96, 6));
            HandleType.SetChoices(GetHandleTypes());
            HandleColor.SetChoices(GetHandleColors());
            // Top beam options use the racking's default top shelf, while beam options use the
            // selected beam type.
            TopBeamOptions.UpdateChoices(GetShelvingDefaultTopShelf(), SupportType);
            BeamOptions.UpdateChoices(BeamType.Value, SupportType);
            RailType.SetChoices(GetRailTypes());
            RailCalculation.SetChoices(GreenRakSystem.GetRailCalculations(RailType.Value));
            // The preassembled option is shown only when the racking is GrowRak bolted shelving;
            // the Racking handler re-evaluates this.
            IsGrowRakBoltedPreassembled.Visible = GrowRakBoltedShelving.IsGrowRakBoltedShelving(Racking.Value);
        }

        /// <summary>
        /// Besides returning the fixed three colours, this updates HandleColor.Visible: the colour
        /// picker is shown only for the SafeCrank handle.
        /// </summary>
        private IEnumerable<Choice<string>> GetHandleColors()
        {
            HandleColor.Visible = HandleType.Value == GreenRakSystem.HandleTypeEnum.SafeCrank;
            return ChoiceHelper.GetColors(ColorChart.Black, ColorChart.TortatiaRed, ColorChart.TortatiaGreen);
        }

        /// <summary>
        /// Starts from GetTiers(20) and keeps the tier counts that the current shelving accepts for
        /// the selected racking height.
        /// </summary>
        private IEnumerable<Choice<int>> GetLevelsPerBayChoices()
        {
            return ChoiceHelper.GetTiers(20).Where(x => CurrentShelving.FilterTiers(x.Value, RackingHeight.Value));
        }

        /// <summary>
        /// Returns true only for EmbeddedSeismic rails and null, not false, for every other rail
        /// type.
        /// </summary>
        private bool? IsGroutVisible()
        {
            if (RailType.Value == GreenRakSystem.RailTypeEnum.EmbeddedSeismic)
            {
                return true;
            }

            return null;
        }

        private void InitializeEvents()
        {
            // A new racking can change the available heights, depths, beams, tiers and lengths, so
            // all of them are rebuilt from the new CurrentShelving.
            Racking.ValueChanged += () =>
            {
                RackingHeight.SetChoices(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableHeights()));
                RackingDepth.SetChoices(GetRackingDepthChoices());
                BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs().Where(x => x.ShelfType != "GROWRAKBOLTED.SHELF.LOOPAIR")));
                LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
                CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
                IsGrowRakBoltedPreassembled.Visible = GrowRakBoltedShelving.IsGrowRakBoltedShelving(Racking.Value);
            };
            // The allowed tier counts depend on height, so the levels list is filtered again.
            RackingHeight.ValueChanged += () =>
            {
                LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
            };
            // Depths are the intersection of racking and beam depths, and lengths depend on the
            // beam type, so both are rebuilt together with the beam option lists.
            BeamType.ValueChanged += () =>
            {
                RackingDepth.SetChoices(GetRackingDepthChoices());
                TopBeamOptions.UpdateChoices(GetShelvingDefaultTopShelf(), SupportType);
                BeamOptions.UpdateChoices(BeamType.Value, SupportType);
                CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
            };
            // BeforeUpdate runs first so the current carriage length is checked against the new
            // handle's range; for Manual the upper limit drops to 196.5. The rail list then
            // shrinks to Top Mounted for Manual.
            HandleType.ValueChanged += () =>
            {
                CarriageLength?.BeforeUpdate();
                HandleColor.SetChoices(GetHandleColors());
                RailType.SetChoices(GetRailTypes());
            };
            // Grout visibility and the rail calculation list both depend on the rail type.
            RailType.ValueChanged += () =>
            {
                NoGrout.Visible = IsGroutVisible();
                RailCalculation.SetChoices(GreenRakSystem.GetRailCalculations(RailType.Value));
            };
            RailCalculation.ValueChanged += () =>
            {
                this.MinimumText.Value = this.RailCalculation.Value == GreenRakSystem.RailCalculationEnum.Minimum;
            };

            // Checking the box sets Visible to true; clearing it or setting it to null sets
            // Visible back to null.
            AddGreenWalk.ValueChanged += () =>
            {
                if(AddGreenWalk.Value == true)
                    AddGreenWalk.Visible = true;
                else
                    AddGreenWalk.Visible = null;
            };
        }

        private string GetShelvingDefaultTopShelf()
        {
            // Unlike CurrentShelving, this passes the edited system to CreateShelving.
            return AbstractShelving.CreateShelving(System, Racking.Value).DefaultTopShelf();
        }

        private IEnumerable<Choice<float>> GetRackingDepthChoices()
        {
            // Only depths offered by both the racking and the selected beam are listed.
            var shelf = Shelf.NewShelf(BeamType.Value);
            return ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableDepths().Intersect(shelf.GetAvailableDepths()));
        }

        /// <summary>
        /// The minimum is 50 in every branch; only the upper limit varies with client access.
        /// </summary>
        private VRange GetCarriageRange()
        {
            if (MoClientAccess.IsYves())
            {
                return new VRange(50f, 788f);
            }

            return new VRange(50f, MoClientAccess.IsTortatia() ? 688 : 600);
        }

        /// <summary>
        /// Runs before each carriage length update and on every handle type change.
        /// </summary>
        private void BeforeUpdate()
        {
            // The default upper limit depends on client access: 788 for one client check, 688 for
            // Tortatia, 600 otherwise. The minimum is always 50.
            VRange range = GetCarriageRange();
            var carriage = CarriageLength.GetCarriageLength();
            // A Manual handle overrides the client range. For example, a 250 carriage with a
            // Manual handle fails the check, an error quoting 50 to 196.5 is shown, and the length
            // is truncated to those bounds.
            if (HandleType.Value == GreenRakSystem.HandleTypeEnum.Manual)
            { range = new VRange(50.0f,196.5f); }
            // A length inside the range is left unchanged, and no message is shown.
            if (range.IsBetween(carriage.Length))
            {
                return;
            }

            var caption = Globalization.GetText("Error");
            var message = Globalization.GetText("Valid carriage length are ({0} to {1})");
            string min = Measure.Format(range.Minimum);
            string max = Measure.Format(range.Maximum);
            UIService.ShowError(string.Format(message, min, max), caption);

            // After the error, the length is clamped to the range and written back to the section
            // pickers.
            carriage.Truncate(range.Minimum, range.Maximum);
            CarriageLength.SetCarriageLength(carriage);
        }

        private static IList<Choice<string>> GetRackingChoices()
        {
            //Returns shelving system that just have bolted GR
            return ChoiceHelper.GetRackingChoices(new string[] { "BoltedGROWRAK" });
        }

        /// <summary>
        /// Clients other than Tortatia always get just the two shortest lengths, whatever the beam.
        /// Tortatia gets the same two for the infinity tray beam, five standard lengths otherwise,
        /// or seven with extended access.
        /// </summary>
        private IList<Choice<float>> GetShelfLengths()
        {
            var lengths = new GenericCollection<float>();
            if (!MoClientAccess.IsTortatia())
            {
                lengths = new GenericCollection<float> { 50.25f, 98.25f };
                // Each length is labelled using the current measure system's formatting.
                return lengths.Select(value => new Choice<float>(value, Current.MeasureSystem.Format(value))).ToList();
            }
            // This branch matches the beam type against the exact string
            // "AGRICULTURE4D.SHELF.INFINITYTRAY".
            if (this.BeamType.Value == "AGRICULTURE4D.SHELF.INFINITYTRAY")
            {
                lengths = new GenericCollection<float> { 50.25f, 98.25f };
            }
            else if (MoClientAccess.HasGreenRakExtended())
            {
                lengths = new GenericCollection<float> { 50.25f, 62.25f, 74.25f, 86.25f, 98.25f, 122.25f, 146.25f };
            }
            else
            {
                lengths = new GenericCollection<float> { 50.25f, 62.25f, 74.25f, 86.25f, 98.25f };
            }

            return lengths.Select(value => new Choice<float>(value, Current.MeasureSystem.Format(value))).ToList();
        }

        /// <summary>
        /// SafeCrank offers top mounted plus the two seismic rail types. Manual and any other
        /// handle type offer only Top Mounted.
        /// </summary>
        private IList<Choice<GreenRakSystem.RailTypeEnum>> GetRailTypes()
        {
            switch (HandleType.Value)
            {
                case GreenRakSystem.HandleTypeEnum.SafeCrank:
                    return new Choice<GreenRakSystem.RailTypeEnum>[]
                    {
                        new Choice<GreenRakSystem.RailTypeEnum>(GreenRakSystem.RailTypeEnum.TopMounted, "Top Mounted"),
                        new Choice<GreenRakSystem.RailTypeEnum>(GreenRakSystem.RailTypeEnum.TopMountedSeismic, "Seismic Top Mounted (3/8\" Anchors)"),
                        new Choice<GreenRakSystem.RailTypeEnum>(GreenRakSystem.RailTypeEnum.EmbeddedSeismic, "Seismic Embedded (3/8\" Anchors)")
                    };
                case GreenRakSystem.HandleTypeEnum.Manual:
                    return new Choice<GreenRakSystem.RailTypeEnum>[]
                   {
                    new Choice<GreenRakSystem.RailTypeEnum>(GreenRakSystem.RailTypeEnum.TopMounted, "Top Mounted"),
                   };
                default:
                    return new Choice<GreenRakSystem.RailTypeEnum>[]
                    {
                    new Choice<GreenRakSystem.RailTypeEnum>(GreenRakSystem.RailTypeEnum.TopMounted, "Top Mounted"),
                    };
            }
        }

        /// <summary>
        /// Lists the two handle types in a fixed order: SafeCrank, then Manual.
        /// </summary>
        private static IList<Choice<GreenRakSystem.HandleTypeEnum>> GetHandleTypes()
        {
            return new Choice<GreenRakSystem.HandleTypeEnum>[]
            {
                new Choice<GreenRakSystem.HandleTypeEnum>(GreenRakSystem.HandleTypeEnum.SafeCrank, "SafeCrank"),
                new Choice<GreenRakSystem.HandleTypeEnum>(GreenRakSystem.HandleTypeEnum.Manual, "Manual")
            };
        }
    }
}
