/*
 * Holds the editable settings of a GrowNRoll16System for a dialog. The constructor creates one
 * DataViewModel per option, fills their choice lists, and then wires handlers that rebuild
 * dependent lists when the racking, racking height, handle type or a carriage section changes.
 * Most lists depend on Racking.Value through CurrentShelving, so the chosen shelving decides the
 * heights, lengths, depths, tiers and beam types offered. Load copies a system into the fields and
 * seeds default row counts. Save writes the fields back, rebuilds rows only for a new system, and
 * then builds and initializes it.
 */
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.GrowRakBolted;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using static Tortatia.Products.GrowNRoll.GrowNRoll16System;

namespace Tortatia.Products.GrowNRoll
{
    public class GrowNRoll16ViewModel
    {
        public string Title { get; }

        public AddingRowsViewModel AddingRows { get; }
        public CarriageLengthViewModel CarriageLength { get; }
        public DataViewModel<string> HandleColor { get; }
        public DataViewModel<HandleTypeEnum> HandleType { get; }
        public DataViewModel<bool> NoGrout { get; }
        public DataViewModel<RailTypeEnum> RailType { get; }
        public DataViewModel<bool> SkipValidateSeismicRail { get; }
        public DataViewModel<float> RackingDepth { get; }
        public DataViewModel<string> BeamType { get; }
        public DataViewModel<string> Racking { get; }
        public DataViewModel<float> RackingHeight { get; }
        public DataViewModel<bool> ShowRacking3D { get; }
        public DataViewModel<bool> ShowRackingNotIncluded { get; }
        public DataViewModel<int> LevelsPerBay { get; }
        public DataViewModel<bool> TopBeam { get; }
        public ShelfOptionsViewModel BeamOptions { get; }
        public ShelfOptionsViewModel TopBeamOptions { get; }
        public DataViewModel<bool> ShowOverallCanopy { get; }
        public DataViewModel<bool> IsGrowRakBoltedPreassembled { get; }
        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Created anew from Racking.Value on every access, so it follows the current selection;
        /// null is passed as the first argument.
        /// </summary>
        private AbstractShelving CurrentShelving => AbstractShelving.CreateShelving(null, Racking.Value);
        /// <summary>
        /// Takes the support type of the first shelf support option the current shelving offers. It
        /// falls back to HOOKED when the shelving, its option list or that first entry is null.
        /// </summary>
        private ShelfSupport.SupportType SupportType => CurrentShelving?.GetAvailableShelfSupportOption()?.FirstOrDefault()?.SupportType ?? ShelfSupport.SupportType.HOOKED;

        public GrowNRoll16ViewModel()
        {
            Title = "GROW&ROLL 16MA Mechanical-Assist Mobile Grow";

            BeamType = new DataViewModel<string> { Title = "Beam Type" };
            AddingRows = new AddingRowsViewModel();
            CarriageLength = new CarriageLengthViewModel
            {
                BeforeUpdate = BeforeUpdate,
            };

            HandleType = new DataViewModel<HandleTypeEnum> { Title = "Handle" };
            HandleColor = new DataViewModel<string> { Title = "Handle Color" };
            NoGrout = new DataViewModel<bool> { Title = "No Grout" };

            TopBeam = new DataViewModel<bool> { Title = "Top Beam" };

            RailType = new DataViewModel<RailTypeEnum> { Title = "Rail Type" };
            SkipValidateSeismicRail = new DataViewModel<bool> { Title = "Ignore Seismic Rail Validation" };

            RackingDepth = new DataViewModel<float> { Title = "Racking Depth" };
            Racking = new DataViewModel<string> { Title = "Shelving" };
            RackingHeight = new DataViewModel<float> { Title = "Racking Height" };
            LevelsPerBay = new DataViewModel<int> { Title = "Tiers" };
            TopBeamOptions = new ShelfOptionsViewModel();
            BeamOptions = new ShelfOptionsViewModel();
            ShowRackingNotIncluded = new DataViewModel<bool> { Title = "Show Racking Not Included" };
            ShowRacking3D = new DataViewModel<bool> { Title = "Show Racking in 3D" };

            ShowOverallCanopy = new DataViewModel<bool> { Title = "Show Overall Canopy" };

            IsGrowRakBoltedPreassembled = new DataViewModel<bool> { Title = "GrowRak Bolted Preassembled" };

            // The Save command can run only when MoClientAccess.CanEditDocument allows it; Cancel
            // has no such condition.
            SaveCommand = new Foundation.DelegateCommand(Save, MoClientAccess.CanEditDocument);
            CancelCommand = new Foundation.DelegateCommand(Cancel);

            // Choices are filled before any handler is attached, so these first SetChoices calls
            // run no change handlers; InitializeEvents then calls Update once itself.
            InitializeChoices();
            InitializeEvents();
        }

        private void BeforeUpdate()
        {
        }

        /// <summary>
        /// Only closes the dialog with a true result; copying values into a system is done by
        /// Save(GrowNRoll16System).
        /// </summary>
        private void Save()
        {
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        /// <summary>
        /// Both beam option sets are refreshed from the same beam type and the support type of the
        /// current shelving.
        /// </summary>
        private void UpdateShelfChoices()
        {
            TopBeamOptions.UpdateChoices(BeamType.Value, SupportType);
            BeamOptions.UpdateChoices(BeamType.Value, SupportType);
        }

        private IEnumerable<Choice<string>> GetLightingChoices()
        {
            return ChoiceHelper.GetLightingChoices(BeamType.Value);
        }

        private IEnumerable<Choice<string>> GetPotChoices()
        {
            return ChoiceHelper.GetPotChoices(BeamType.Value);
        }

        private IEnumerable<Choice<string>> GetPlantChoices()
        {
            return ChoiceHelper.GetPlantChoices(BeamType.Value);
        }

        private IEnumerable<Choice<string>> GetWireMeshChoices()
        {
            return ChoiceHelper.GetWireMeshChoices(BeamType.Value);
        }

        public void Load(GrowNRoll16System system)
        {
            // Racking is assigned first, ahead of the height, tiers, beam type and depth, because
            // those choose from lists that are built for the current shelving.
            Racking.Value = system.GeneralOption.Shelving;
            // The stored carriage length is split into section widths for the three section
            // editors; Save joins them back with GetCarriageLength.
            CarriageLength.SetSections(system.GeneralOption.CarriageLength.Value.GetSectionWidths());
            RackingHeight.Value = system.DefaultOption.Height.Value;
            LevelsPerBay.Value = system.DefaultOption.Tiers;
            BeamType.Value = system.DefaultOption.ShelfType;
            TopBeam.Value = system.HasTops.Value;
            RackingDepth.Value = system.DefaultOption.ShelfDepth.Value;
            NoGrout.Value = system.NoGrout.Value;
            ShowOverallCanopy.Value = system.ShowOverallCanopy;
            ShowRackingNotIncluded.Value = system.ShowRackingNotIncluded.Value;
            ShowRacking3D.Value = system.ShowRacking3D.Value;
            RailType.Value = system.RailType.Value;
            SkipValidateSeismicRail.Value = system.SkipValidateSeismicRail;

            HandleType.Value = system.HandleType.Value;
            HandleColor.Value = system.HandleColor.Value;
            TopBeamOptions.Load(system, system.TopShelfOptions);
            BeamOptions.Load(system, system.DefaultOption);
            IsGrowRakBoltedPreassembled.Value = system.IsPreassembledShelving;

            // These counts do not come from the system: every load resets them to three
            // single-face mobile carriages and one aisle 36 wide.
            AddingRows.CountSingleFaceFixed.Value = 0;
            AddingRows.CountSingleFaceMobile.Value = 3;
            AddingRows.CountDoubleFaceFixed.Value = 0;
            AddingRows.CountDoubleFaceMobile.Value = 0;
            AddingRows.AisleCount.Value = 1;
            AddingRows.AisleWidth.Value = 36f;
        }

        public void Save(GrowNRoll16System system)
        {
            system.GeneralOption.Shelving = Racking.Value;
            system.GeneralOption.CarriageLength.Value = CarriageLength.GetCarriageLength();
            system.DefaultOption.Height.Value = RackingHeight.Value;
            system.DefaultOption.Tiers = LevelsPerBay.Value;
            system.DefaultOption.ShelfType = BeamType.Value;
            system.DefaultOption.ShelfDepth.Value = RackingDepth.Value;
            system.HasTops.Value = TopBeam.Value;
            system.NoGrout.Value = NoGrout.Value;
            system.ShowOverallCanopy = ShowOverallCanopy.Value;
            system.ShowRackingNotIncluded.Value = ShowRackingNotIncluded.Value;
            system.ShowRacking3D.Value = ShowRacking3D.Value;
            system.RailType.Value = RailType.Value;
            system.SkipValidateSeismicRail = SkipValidateSeismicRail.Value;

            system.HandleType.Value = HandleType.Value;
            system.HandleColor.Value = HandleColor.Value;
            TopBeamOptions.Save(system, system.TopShelfOptions);
            BeamOptions.Save(system, system.DefaultOption);

            system.IsPreassembledShelving = IsGrowRakBoltedPreassembled.Value;

            // Rows are rebuilt only for a new system, in the order double-face mobile, single-face
            // mobile, double-face fixed, single-face fixed, then aisles, and AutoArrange places
            // them. An existing system keeps its rows and receives only the option changes.
            if (system.IsNew)
            {
                system.ClearRows();
                system.AddCarriages(AddingRows.CountDoubleFaceMobile.Value, true, true);
                system.AddCarriages(AddingRows.CountSingleFaceMobile.Value, false, true);
                system.AddCarriages(AddingRows.CountDoubleFaceFixed.Value, true, false);
                system.AddCarriages(AddingRows.CountSingleFaceFixed.Value, false, false);
                system.AddAisles(AddingRows.AisleCount.Value, AddingRows.AisleWidth.Value);
                system.AutoArrange();
            }
            // Build and Initialize run on every save, new or existing, after all options have been
            // written, so they see the updated values.
            system.Build();
            system.Initialize();
        }

        /// <summary>
        /// Offers the tiers among the first 20 choices that the current shelving accepts at the
        /// current racking height, so it is rebuilt when either the racking or the height changes.
        /// </summary>
        private IEnumerable<Choice<int>> GetLevelsPerBayChoices()
        {
            return ChoiceHelper.GetTiers(20).Where(x => CurrentShelving.FilterTiers(x.Value, RackingHeight.Value));
        }

        private IEnumerable<Choice<string>> GetHandleColors()
        {
            // Standard handles, and any type not listed, come only in black; SafeCrank also allows
            // red and green.
            return HandleType.Value switch
            {
                HandleTypeEnum.Standard => ChoiceHelper.GetColors(ColorChart.Black),
                HandleTypeEnum.SafeCrank => ChoiceHelper.GetColors(ColorChart.Black, ColorChart.TortatiaRed, ColorChart.TortatiaGreen),
                _ => ChoiceHelper.GetColors(ColorChart.Black),
            };
        }

        private IEnumerable<Choice<HandleTypeEnum>> GetHandleTypes()
        {
            return GrowNRoll16System.CreateHandleTypes().Select(x => new Choice<HandleTypeEnum>(x.Key, x.Value));
        }

        private IEnumerable<Choice<RailTypeEnum>> GetRailTypes()
        {
            return GrowNRoll16System.CreateRailTypes().Select(x => new Choice<RailTypeEnum>(x.Key, x.Value));
        }

        private IEnumerable<Choice<float>> GetShelfDepths() => GetShelfDepths(Racking.Value);

        /// <summary>
        /// For the empty racking choice, IsJoey users get every depth from 36 to 60 in steps of 1
        /// and others get five values spaced 6 apart; the guarded case must stay above the plain
        /// one. Agriculture4D has three fixed depths, BoltedGROWRAK asks the shelving, and any
        /// other name yields an empty list.
        /// </summary>
        public IEnumerable<Choice<float>> GetShelfDepths(string shelving)
        {
            var IsJoey = Tortatia.MoClient.MoClientAccess.IsJoey();
            return shelving switch
            {
                "" when IsJoey => ChoiceHelper.GetMeasureChoices(36f, 60f, 1f),
                "" => ChoiceHelper.GetMeasures(36f, 42f, 48f, 54f, 60f),
                "Agriculture4D" => ChoiceHelper.GetMeasures(36f, 42f, 48f),
                "BoltedGROWRAK" => ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableDepths()),
                _ => ChoiceHelper.GetMeasures(new float[] { }),
            };
        }

        /// <summary>
        /// All three carriage sections share this list: 36 to 148 in steps of 0.125 for the empty
        /// choice, five fixed lengths for Agriculture4D, the shelving's widths for BoltedGROWRAK,
        /// and none otherwise.
        /// </summary>
        private IEnumerable<Choice<float>> GetShelfLengths() => (Racking.Value) switch
        {
            "" => ChoiceHelper.GetMeasureChoices(36f, 148f, 0.125f),
            "Agriculture4D" => ChoiceHelper.GetMeasures(50.25f, 62.25f, 74.25f, 86.25f, 98.25f),
            "BoltedGROWRAK" => ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableWidths()),
            _ => ChoiceHelper.GetMeasures(new float[] { }),
        };

        /// <summary>
        /// Only the empty choice and BoltedGROWRAK are passed in, so the Agriculture4D branches
        /// apply only when Racking.Value is set another way, such as by Load.
        /// </summary>
        private static IEnumerable<Choice<string>> GetRackingChoices()
        {
            return ChoiceHelper.GetRackingChoices("", "BoltedGROWRAK");
        }

        /// <summary>
        /// Heights step by 3: 60 to 240 for the empty choice and 72 to 216 for Agriculture4D, while
        /// BoltedGROWRAK uses the shelving's own heights.
        /// </summary>
        private IEnumerable<Choice<float>> GetRackingHeights() => (Racking.Value) switch
        {
            "" => ChoiceHelper.GetMeasureChoices(60f, 240f, 3f),
            "Agriculture4D" => ChoiceHelper.GetMeasureChoices(72f, 216f, 3f),
            "BoltedGROWRAK" => ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableHeights()),
            _ => ChoiceHelper.GetMeasures(new float[] { }),
        };

        private void InitializeChoices()
        {
            // Seismic rail validation can only be skipped when IsTortatia is true.
            SkipValidateSeismicRail.Enabled = Tortatia.MoClient.MoClientAccess.IsTortatia();

            AddingRows.CountSingleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.CountSingleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.CountDoubleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.CountDoubleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.AisleCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            // Aisle widths run from 24 to 120 in steps of 6, which includes the default width of
            // 36 set by Load.
            AddingRows.AisleWidth.SetChoices(ChoiceHelper.GetMeasureChoices(24f, 120f, 6f));
            Racking.SetChoices(GetRackingChoices());
            RackingHeight.SetChoices(GetRackingHeights());
            CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
            LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
            // The LOOPAIR shelf type is removed from the beam types; the Racking handler applies
            // the same filter, and the two must be kept in step.
            BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs().Where(x => x.ShelfType != "GROWRAKBOLTED.SHELF.LOOPAIR")));
            RackingDepth.SetChoices(GetShelfDepths());
            RailType.SetChoices(GetRailTypes());
            HandleType.SetChoices(GetHandleTypes());
            HandleColor.SetChoices(GetHandleColors());

            // The preassembled option shows only for bolted GrowRak shelving; the Racking handler
            // recomputes this on every change.
            IsGrowRakBoltedPreassembled.Visible = GrowRakBoltedShelving.IsGrowRakBoltedShelving(Racking.Value);
        }

        private void InitializeEvents()
        {
            // A racking change makes every shelving-dependent list stale, so section lengths,
            // tiers, heights, depths and beam types are all rebuilt before Update refreshes
            // top-beam visibility and beam options.
            Racking.ValueChanged += () =>
            {
                CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
                LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
                RackingHeight.SetChoices(GetRackingHeights());
                RackingDepth.SetChoices(GetShelfDepths());
                BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs().Where(x => x.ShelfType != "GROWRAKBOLTED.SHELF.LOOPAIR")));

                IsGrowRakBoltedPreassembled.Visible = GrowRakBoltedShelving.IsGrowRakBoltedShelving(Racking.Value);

                Update();
            };
            RackingHeight.ValueChanged += () => { LevelsPerBay.SetChoices(GetLevelsPerBayChoices()); };
            HandleType.ValueChanged += () => { HandleColor.SetChoices(GetHandleColors()); };
            // All six section controls, both counts and ranges, share one handler that checks the
            // combined carriage length.
            CarriageLength.Sec1Count.ValueChanged += CarriageLengthChanged;
            CarriageLength.Sec2Count.ValueChanged += CarriageLengthChanged;
            CarriageLength.Sec3Count.ValueChanged += CarriageLengthChanged;
            CarriageLength.Sec1Range.ValueChanged += CarriageLengthChanged;
            CarriageLength.Sec2Range.ValueChanged += CarriageLengthChanged;
            CarriageLength.Sec3Range.ValueChanged += CarriageLengthChanged;

            // Run once here so top-beam visibility and beam options match the initial racking
            // before any change happens.
            Update();
        }

        /// <summary>
        /// Top Beam is shown only when the current shelving has a TopShelf option, and the beam
        /// option lists are then refreshed.
        /// </summary>
        private void Update()
        {
            TopBeam.Visible = CurrentShelving.HasOption("TopShelf");
            UpdateShelfChoices();
        }

        private void CarriageLengthChanged()
        {
            // The combined length of all sections is checked against a range of 0 to
            // float.MaxValue; inside that range nothing changes.
            var carriageLength = CarriageLength.GetCarriageLength();
            var allowedRange = new Utils.Core.VRange(0f, float.MaxValue);

            if (allowedRange.IsBetween(carriageLength.Length))
            {
                return;
            }

            // Outside the range the user sees an error showing both limits formatted as measures.
            // The length is then truncated into the range and written back to the section
            // controls.
            var message = string.Format(Foundation.Globalization.GetText("Valid carriage length are ({0} to {1})"), Foundation.UnitSystem.Measure.Format(allowedRange.Minimum), Foundation.UnitSystem.Measure.Format(allowedRange.Maximum));
            var title = Foundation.Globalization.GetText("Error");
            UIService.ShowError(message, title);

            carriageLength.Truncate(allowedRange);

            CarriageLength.SetCarriageLength(carriageLength);
        }
    }
}
