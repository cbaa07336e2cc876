/*
 * A dialog model for a StationaryBulkRakSystem. Load copies the system's options into bindable
 * fields, and Save writes them back and rebuilds the system; SaveCommand and CancelCommand only
 * close the window with true or false. Choice lists come from a shelving object created from the
 * current Racking value. ValueChanged handlers recompute dependent lists: racking drives heights,
 * depths, beam types, levels and section lengths; height drives levels and depth; depth drives
 * heights; beam type drives depth and shelf options. Wire mesh decking is enabled only for certain
 * section lengths and racking depths.
 */
using Foundation;
using static Foundation.UnitSystem;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Tortatia.Products.BulkRak
{
    public class StationaryBulkRakViewModel
    {
        private StationaryBulkRakSystem System { get; }
        public string Title { get; }
        public DataViewModel<int> Count { get; }
        public DataViewModel<string> Racking { get; }
        public CarriageLengthViewModel CarriageLength { get; }
        public DataViewModel<float> RackingHeight { get; }
        public DataViewModel<int> LevelsPerBay { get; }
        public DataViewModel<string> BeamType { get; }
        public DataViewModel<float> RackingDepth { get; }
        public DataViewModel<bool> TopBeam { get; }
        public ShelfOptionsViewModel TopBeamOptions { get; }
        public ShelfOptionsViewModel BeamOptions { get; }
        public DataViewModel<bool> IsGrowRakBoltedPreassembled { get; }
        public DataViewModel<bool> HasAnchors { get; }
        public DataViewModel<bool> HasShims { get; }

        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Each read builds a new shelving from Racking.Value with no system attached, so the
        /// choices always follow the racking currently selected.
        /// </summary>
        AbstractShelving CurrentShelving
        {
            get
            {
                var tmpShelving = AbstractShelving.CreateShelving(null, Racking.Value);
                return tmpShelving;
            }
        }

        /// <summary>
        /// Falls back to HOOKED when the shelving, its support option list, or that list's first
        /// entry is null.
        /// </summary>
        ShelfSupport.SupportType SupportType
        {
            get { return CurrentShelving?.GetAvailableShelfSupportOption()?.FirstOrDefault()?.SupportType ?? ShelfSupport.SupportType.HOOKED; }
        }

        public StationaryBulkRakViewModel(StationaryBulkRakSystem system)
        {
            System = system;
            Title = "BULKRAK";
            Count = new DataViewModel<int>() { Title = "System Count" };
            Racking = new DataViewModel<string>() { Title = "Racking" };
            // BeforeUpdate checks a new carriage length against the allowed range and clamps it
            // when out of range.
            CarriageLength = new CarriageLengthViewModel() { BeforeUpdate = BeforeUpdate };
            RackingHeight = new DataViewModel<float>() { Title = "Racking Height" };
            LevelsPerBay = new DataViewModel<int>() { Title = "Levels per Bay" };
            BeamType = new DataViewModel<string>() { Title = "Beam Type" };
            RackingDepth = new DataViewModel<float>() { Title = "Racking Depth" };
            TopBeam = new DataViewModel<bool>() { Title = "Top Beam" };
            TopBeamOptions = new ShelfOptionsViewModel();
            BeamOptions = new ShelfOptionsViewModel() { AllowLightSupportOption = false };

            IsGrowRakBoltedPreassembled = new DataViewModel<bool>() { Title = "BulkRak Bolted Preassembled" };
            HasAnchors = new DataViewModel<bool>() { Title = "Include Anchors" };
            HasShims = new DataViewModel<bool>() { Title = "Include Shims" };

            SaveCommand = new DelegateCommand(SaveWindow, MoClientAccess.CanEditDocument);
            CancelCommand = new DelegateCommand(Cancel);
            // Choices are filled before the handlers are attached, so filling them here fires none
            // of the ValueChanged cascades.
            InitializeChoices();
            InitializeEvents();
        }

        public void Load()
        {
            System.SystemRef.GetCount();
            Racking.Value = System.GeneralOption.Shelving;
            CarriageLength.SetSections(System.GeneralOption.CarriageLength.Value.GetSectionWidths());
            RackingHeight.Value = System.DefaultOption.Height.Value;
            LevelsPerBay.Value = System.DefaultOption.Tiers;
            BeamType.Value = System.DefaultOption.ShelfType;
            RackingDepth.Value = System.DefaultOption.ShelfDepth.Value;
            // TopBeam is true only for a Steel canopy top. Save maps false to None, so any other
            // canopy type becomes None after saving.
            TopBeam.Value = System.GeneralOption.CanopyTopType.Value == CanopyTop.TypeEnum.Steel;
            TopBeamOptions.Load(System, System.TopShelfOptions);
            BeamOptions.Load(System, System.DefaultOption);
            IsGrowRakBoltedPreassembled.Value = System.IsPreassembledShelving;
            HasAnchors.Value = System.HasAnchors;
            HasShims.Value = System.HasShims;
            Count.Value = System.SystemRef.GetCount();
        }

        /// <summary>
        /// Options are written first, then Initialize, then the count on SystemRef, then Build
        /// (Initialize, Configure, plan pass), then a last Initialize.
        /// </summary>
        public void Save()
        {
            System.GeneralOption.Shelving = Racking.Value;
            System.GeneralOption.CarriageLength.Value = CarriageLength.GetCarriageLength();
            System.DefaultOption.Height.Value = RackingHeight.Value;
            System.DefaultOption.Tiers = LevelsPerBay.Value;
            System.DefaultOption.ShelfType = BeamType.Value;
            System.DefaultOption.ShelfDepth.Value = RackingDepth.Value;
            System.GeneralOption.CanopyTopType.Value = TopBeam.Value ? CanopyTop.TypeEnum.Steel : CanopyTop.TypeEnum.None;
            TopBeamOptions.Save(System, System.TopShelfOptions);
            BeamOptions.Save(System, System.DefaultOption);

            System.IsPreassembledShelving = this.IsGrowRakBoltedPreassembled.Value;
            System.HasAnchors = this.HasAnchors.Value;
            System.HasShims = this.HasShims.Value;

            System.Initialize();

            System.SystemRef.SetCount(Count.Value);

            System.Build();
            System.Initialize();
        }

        private void SaveWindow()
        {
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        private void InitializeChoices()
        {
            Racking.SetChoices(GetRackingChoices());
            RackingHeight.SetChoices(GetRackingHeightChoices());
            RackingDepth.SetChoices(GetRackingDepthChoices());
            BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs()));
            LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
            CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec3Range.SetChoices(GetShelfLengths());

            TopBeamOptions.UpdateChoices(GetShelvingDefaultTopShelf(), SupportType);
            BeamOptions.UpdateChoices(BeamType.Value, SupportType);

            // Sets the decking enabled state for the starting section lengths and depth.
            UpdateWireMeshOptions();
        }

        private IEnumerable<Choice<float>> GetRackingHeightChoices()
        {
            return ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableHeights());
        }

        /// <summary>
        /// Offers only the depths that both the racking and the selected beam's shelf type support.
        /// </summary>
        private IEnumerable<Choice<float>> GetRackingDepthChoices()
        {
            var shelf = Shelf.NewShelf(BeamType.Value);
            return ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableDepths().Intersect(shelf.GetAvailableDepths()));
        }

        private IEnumerable<Choice<int>> GetLevelsPerBayChoices()
        {
            // Estimates one tier per foot of height. Example: 120 inches gives 10. Heights under
            // 12 inches give 0, and the next line replaces that with 4. The shelving's FilterTiers
            // then drops counts that do not fit the height.
            int estimatedTiers = Convert.ToInt32(Math.Floor(RackingHeight.Value / 12f)); // 1 tier per foot
            estimatedTiers = estimatedTiers <= 0 ? 4 : estimatedTiers;
            return ChoiceHelper.GetTiers(estimatedTiers).Where(x => CurrentShelving.FilterTiers(x.Value, RackingHeight.Value));
        }

        private void InitializeEvents()
        {
            // This handler refreshes every racking-dependent list but not TopBeamOptions or
            // BeamOptions. Those follow BeamType changes instead.
            Racking.ValueChanged += () =>
            {
                RackingHeight.SetChoices(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableHeights()));
                RackingDepth.SetChoices(GetRackingDepthChoices());
                BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs()));
                LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
                CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
            };

            // Decking availability depends on each section's length and on whether sections 2 and
            // 3 are used, so any of these changes rechecks it.
            CarriageLength.Sec1Range.ValueChanged += UpdateWireMeshOptions;
            CarriageLength.Sec2Range.ValueChanged += UpdateWireMeshOptions;
            CarriageLength.Sec2Count.ValueChanged += UpdateWireMeshOptions;
            CarriageLength.Sec3Range.ValueChanged += UpdateWireMeshOptions;
            CarriageLength.Sec3Count.ValueChanged += UpdateWireMeshOptions;

            RackingHeight.ValueChanged += () =>
            {
                LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
                RackingDepth.SetChoices(GetRackingDepthChoices());
            };
            // Height choices are recomputed from the shelving alone, and the depth also affects
            // whether decking is allowed.
            RackingDepth.ValueChanged += () =>
            {
                RackingHeight.SetChoices(GetRackingHeightChoices());
                UpdateWireMeshOptions();
            };
            BeamType.ValueChanged += () =>
            {
                RackingDepth.SetChoices(GetRackingDepthChoices());
                TopBeamOptions.UpdateChoices(GetShelvingDefaultTopShelf(), SupportType);
                BeamOptions.UpdateChoices(BeamType.Value, SupportType);

                UpdateWireMeshOptions();
            };
        }

        /// <summary>
        /// Unlike CurrentShelving, this shelving is created with the edited system attached.
        /// </summary>
        private string GetShelvingDefaultTopShelf()
        {
            return AbstractShelving.CreateShelving(System, Racking.Value).DefaultTopShelf();
        }

        /// <summary>
        /// Allows 50 up to 688 inches when IsTortatia is true, otherwise 50 up to 600 (50 × 12).
        /// Example: 700 inches with IsTortatia shows the error, then Truncate applies the 50–688
        /// bounds and the result is written back into the view model.
        /// </summary>
        private void BeforeUpdate()
        {
            var validSecRange = new Utils.Core.VRange(50, MoClientAccess.IsTortatia() ? 688 : 50 * 12);
            var cl = CarriageLength.GetCarriageLength();
            if (validSecRange.IsBetween(cl.Length))
                return;
            string errorTitle = Globalization.GetText("Error");
            string errorText = Globalization.GetText("Valid carriage length are ({0} to {1})");
            string minStr = Measure.Format(validSecRange.Minimum);
            string maxStr = Measure.Format(validSecRange.Maximum);
            UIService.ShowError(string.Format(errorText, minStr, maxStr), errorTitle);
            cl.Truncate(validSecRange.Minimum, validSecRange.Maximum);
            CarriageLength.SetCarriageLength(cl);
        }

        private static IList<Choice<string>> GetRackingChoices()
        {
            return ChoiceHelper.GetRackingChoices(new string[]
            {
                "BoltedBULKRAK",
            });
        }

        /// <summary>
        /// Five section lengths from 50.25 to 98.25 inches in one-foot steps, each labelled in the
        /// current measure system.
        /// </summary>
        private IList<Choice<float>> GetShelfLengths()
        {
            var allSizes = new Utils.Core.GenericCollection<float>();
            allSizes.Add((4 * 12) + 2.25f);     // 4' 2.25" 50.25
            allSizes.Add((5 * 12) + 2.25f);     // 5' 2.25" 62.25
            allSizes.Add((6 * 12) + 2.25f);     // 6' 2.25" 74.25
            allSizes.Add((7 * 12) + 2.25f);     // 7' 2.25" 86.25
            allSizes.Add((8 * 12) + 2.25f);     // 8' 2.25" 98.25

            return allSizes.Select(value => new Choice<float>(value, UnitSystem.Current.MeasureSystem.Format(value))).ToList();
        }

        /// <summary>
        /// Enabled is reset to true first, and each failing check then disables and unchecks
        /// decking on both option sets. Checked is never set to true here, so passing both checks
        /// re-enables decking without selecting it.
        /// </summary>
        private void UpdateWireMeshOptions()
        {
            TopBeamOptions.WireMeshDecking.Enabled.Value = true;
            BeamOptions.WireMeshDecking.Enabled.Value = true;

            // These are the shortest and longest entries from GetShelfLengths. Example: section 1
            // at 74.25 disables decking, while a section 2 length with Sec2Count 0 is ignored.
            List<float> SupportedLength = new List<float>() { 50.25f, 98.25f };
            List<float> SupportedDepth = new List<float>() { 24, 36, 42, 48 };

            if (!SupportedLength.Contains(CarriageLength.Sec1Range.Value) ||
                (!SupportedLength.Contains(CarriageLength.Sec2Range.Value) && CarriageLength.Sec2Count.Value > 0) ||
                (!SupportedLength.Contains(CarriageLength.Sec3Range.Value) && CarriageLength.Sec3Count.Value > 0)
               )
            {
                TopBeamOptions.WireMeshDecking.Enabled.Value = false;
                TopBeamOptions.WireMeshDecking.Checked.Value = false;
                BeamOptions.WireMeshDecking.Enabled.Value = false;
                BeamOptions.WireMeshDecking.Checked.Value = false;
            }

            // Example: a racking depth of 30 is not in the list, so decking is disabled even when
            // every section length is supported.
            if (!SupportedDepth.Contains(RackingDepth.Value))
            {
                TopBeamOptions.WireMeshDecking.Enabled.Value = false;
                TopBeamOptions.WireMeshDecking.Checked.Value = false;
                BeamOptions.WireMeshDecking.Enabled.Value = false;
                BeamOptions.WireMeshDecking.Checked.Value = false;
            }
        }
    }
}
