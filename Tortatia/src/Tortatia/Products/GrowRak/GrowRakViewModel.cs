/*
 * Backs an edit window for a GrowRak system. Load copies the system's general, default, top-shelf
 * and loop-air options into bindable DataViewModel fields, the user edits them, and Save writes
 * them back, calls System.Initialize and then sets the system count. Choice lists depend on one
 * another: racking drives heights, depths, beam types, levels and bay lengths; height drives
 * levels; beam type drives depths and beam options; the loop-air fields drive fan, diameter, kit
 * and bay-length lists. InitializeChoices fills the lists once, and the handlers in
 * InitializeEvents refresh them after later changes.
 */
using Foundation;
using Foundation.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Tortatia.MoMoney;
using Tortatia.MoClient;
using Tortatia.Config;
using Tortatia.Products.Agriculture4D;
using Tortatia.Products.GrowRakBolted;
using Tortatia.Products.LoopAirs;
using Tortatia.Products.Shared;
using static Tortatia.Products.Shared.ShelfSupport;
using Utils.Core;

namespace Tortatia.Products.GrowRak
{
    public class GrowRakViewModel
    {
        /// <summary>
        /// The system being edited. Load reads from it and Save writes into it, so nothing on it
        /// changes until Save runs.
        /// </summary>
        private GrowRakSystem System { get; }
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
        /// <summary>
        /// Only assignable in the constructor, where it is set to false.
        /// </summary>
        public bool HasLoopAirAccess { get; }
        public DataViewModel<bool> AddLoopAir { get; }
        public DataViewModel<LoopAirShelf.FanType> LoopAirFanType { get; }
        public DataViewModel<float> LoopAirDiameter { get; }
        public DataViewModel<int> LoopAirKits { get; }
        public DataViewModel<bool> IsGrowRakBoltedPreassembled { get; }
        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Built anew from the current Racking value on every access, with no system attached, so
        /// it always follows the latest racking choice; GetShelvingDefaultTopShelf passes System
        /// instead.
        /// </summary>
        private AbstractShelving CurrentShelving => AbstractShelving.CreateShelving(null, Racking.Value);
        /// <summary>
        /// Takes the support type of the first support option the current shelving offers. It falls
        /// back to HOOKED when the shelving, its option list or that first entry is null.
        /// </summary>
        private SupportType SupportType => CurrentShelving?.GetAvailableShelfSupportOption()?.FirstOrDefault()?.SupportType ?? SupportType.HOOKED;

        public GrowRakViewModel(GrowRakSystem system)
        {
            System = system;

            Title = "GROWRAK";
            Count = new DataViewModel<int> { Title = "System Count" };
            Racking = new DataViewModel<string> { Title = "Racking" };
            CarriageLength = new CarriageLengthViewModel { BeforeUpdate = BeforeUpdate };
            RackingHeight = new DataViewModel<float> { Title = "Racking Height" };
            LevelsPerBay = new DataViewModel<int> { Title = "Levels per Bay" };
            BeamType = new DataViewModel<string> { Title = "Beam Type" };
            RackingDepth = new DataViewModel<float> { Title = "Racking Depth" };
            TopBeam = new DataViewModel<bool> { Title = "Top Beam" };
            TopBeamOptions = new ShelfOptionsViewModel();
            BeamOptions = new ShelfOptionsViewModel();
            HasLoopAirAccess = false;
            AddLoopAir = new DataViewModel<bool> { Title = "Add Loop Air" };
            LoopAirFanType = new DataViewModel<LoopAirShelf.FanType> { Title = "Fan Type" };
            // Diameter starts at 6 and kits at 2; the loop-air handlers reset them to the same
            // numbers.
            LoopAirDiameter = new DataViewModel<float> { Title = "Diameter", Value = 6 };
            LoopAirKits = new DataViewModel<int> { Title = "Kits per Level", Value = 2 };
            IsGrowRakBoltedPreassembled = new DataViewModel<bool> { Title = "GrowRak Bolted Preassembled" };
            // Save can run only when MoClientAccess.CanEditDocument allows it. Both commands only
            // close the window with a true or false result; neither of them calls Save.
            SaveCommand = new DelegateCommand(SaveWindow, MoClientAccess.CanEditDocument);
            CancelCommand = new DelegateCommand(Cancel);
            // Lists are filled before any handler is attached, so no cascade in InitializeEvents
            // runs during construction. Load has not run yet, so these lists are built from the
            // fields' initial values.
            InitializeChoices();
            InitializeEvents();
        }
        public void Load()
        {
            var systemDimensions = System.SystemRef.GetCount();
            // Racking is set first so that its change handler rebuilds the height, depth, beam and
            // bay lists for the loaded racking before the later values are assigned.
            Racking.Value = System.GeneralOption.Shelving;
            CarriageLength.SetSections(System.GeneralOption.CarriageLength.Value.GetSectionWidths());
            RackingHeight.Value = System.DefaultOption.Height.Value;
            LevelsPerBay.Value = System.DefaultOption.Tiers;
            BeamType.Value = System.DefaultOption.ShelfType;
            RackingDepth.Value = System.DefaultOption.ShelfDepth.Value;
            // Only a Steel canopy top maps to true. Any other stored type shows as unchecked, and
            // Save then writes it back as Wood.
            TopBeam.Value = System.GeneralOption.CanopyTopType.Value == CanopyTop.TypeEnum.Steel;
            TopBeamOptions.Load(System, System.TopShelfOptions);
            BeamOptions.Load(System, System.DefaultOption);
            AddLoopAir.Value = System.LoopAirOpt.Enabled;
            LoopAirFanType.Value = System.LoopAirOpt.FanType;
            LoopAirDiameter.Value = System.LoopAirOpt.TubeDiameter;
            LoopAirKits.Value = System.LoopAirOpt.Kits;
            IsGrowRakBoltedPreassembled.Value = System.IsPreassembledShelving;
            Count.Value = System.SystemRef.GetCount();
        }
        public void Save()
        {
            System.GeneralOption.Shelving = Racking.Value;
            System.GeneralOption.CarriageLength.Value = CarriageLength.GetCarriageLength();
            System.DefaultOption.Height.Value = RackingHeight.Value;
            System.DefaultOption.Tiers = LevelsPerBay.Value;
            System.DefaultOption.ShelfType = BeamType.Value;
            System.DefaultOption.ShelfDepth.Value = RackingDepth.Value;
            System.GeneralOption.CanopyTopType.Value = TopBeam.Value ? CanopyTop.TypeEnum.Steel : CanopyTop.TypeEnum.Wood;
            TopBeamOptions.Save(System, System.TopShelfOptions);
            BeamOptions.Save(System, System.DefaultOption);
            System.LoopAirOpt.Enabled = AddLoopAir.Value;
            System.LoopAirOpt.FanType = LoopAirFanType.Value;
            System.LoopAirOpt.TubeDiameter = LoopAirDiameter.Value;
            System.LoopAirOpt.Kits = LoopAirKits.Value;
            System.IsPreassembledShelving = IsGrowRakBoltedPreassembled.Value;
            // Initialize runs after every option has been written, so it works from the edited
            // values. SetCount comes after it, so the edited count is applied last.
            System.Initialize();
            System.SystemRef.SetCount(Count.Value);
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
            RackingHeight.SetChoices(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableHeights()));
            RackingDepth.SetChoices(GetRackingDepthChoices());
            // The loop-air shelf type is left out of the beam list; the Racking handler repeats
            // the same filter.
            BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs().Where(x => x.ShelfType != "GROWRAKBOLTED.SHELF.LOOPAIR")));
            LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
            CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
            // Top beam options follow the shelving's default top shelf, while the regular beam
            // options follow the selected beam type. Both use the same SupportType.
            TopBeamOptions.UpdateChoices(GetShelvingDefaultTopShelf(), SupportType);
            BeamOptions.UpdateChoices(BeamType.Value, SupportType);
            LoopAirFanType.SetChoices(LoopAir.GetLoopAirFanTypeChoices());
            LoopAirDiameter.SetChoices(LoopAir.GetLoopAirDiameterChoices(LoopAirFanType.Value));
            LoopAirKits.SetChoices(LoopAir.GetLoopAirKitsChoices(LoopAirDiameter.Value));
            // The preassembled option is visible only when the racking choice is a GrowRak Bolted
            // shelving.
            IsGrowRakBoltedPreassembled.Visible = GrowRakBoltedShelving.IsGrowRakBoltedShelving(Racking.Value);
        }
        /// <summary>
        /// Offers only depths that both the racking and the selected beam type support. For
        /// example, the dry-rak shelf yields only 36, so with it selected the list holds 36 at
        /// most.
        /// </summary>
        private IEnumerable<Choice<float>> GetRackingDepthChoices()
        {
            var shelf = Shelf.NewShelf(BeamType.Value);
            return ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableDepths().Intersect(shelf.GetAvailableDepths()));
        }

        /// <summary>
        /// Keeps the tier choices from GetTiers(20) that the current shelving's FilterTiers accepts
        /// at the chosen height, so the list has to be rebuilt when either height or racking
        /// changes.
        /// </summary>
        private IEnumerable<Choice<int>> GetLevelsPerBayChoices()
        {
            return ChoiceHelper.GetTiers(20).Where(x => CurrentShelving.FilterTiers(x.Value, RackingHeight.Value));
        }

        private void InitializeEvents()
        {
            // A racking change rebuilds every list derived from CurrentShelving and updates
            // whether the preassembled option is visible.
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

            RackingHeight.ValueChanged += () =>
            {
                LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
            };

            // A new beam type changes which depths are allowed and which support options both beam
            // groups offer.
            BeamType.ValueChanged += () =>
            {
                RackingDepth.SetChoices(GetRackingDepthChoices());
                TopBeamOptions.UpdateChoices(GetShelvingDefaultTopShelf(), SupportType);
                BeamOptions.UpdateChoices(BeamType.Value, SupportType);
            };

            // Switching loop air resets kits to 2 and rebuilds the bay-length lists, because
            // GetShelfLengths offers fewer sizes while loop air is on.
            AddLoopAir.ValueChanged += () =>
            {
                LoopAirKits.Value = 2;
                CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
            };

            // A new fan type changes which diameters exist, so the diameter is reset to 6 before
            // the kit list is rebuilt from it.
            LoopAirFanType.ValueChanged += () =>
            {
                LoopAirDiameter.SetChoices(LoopAir.GetLoopAirDiameterChoices(LoopAirFanType.Value));
                LoopAirDiameter.Value = 6;
                LoopAirKits.SetChoices(LoopAir.GetLoopAirKitsChoices(LoopAirDiameter.Value));
            };

            LoopAirDiameter.ValueChanged += () =>
            {
                LoopAirKits.SetChoices(LoopAir.GetLoopAirKitsChoices(LoopAirDiameter.Value));
            };
        }

        /// <summary>
        /// Unlike CurrentShelving, this builds the shelving with the edited system attached before
        /// asking it for its default top shelf.
        /// </summary>
        private string GetShelvingDefaultTopShelf()
        {
            return AbstractShelving.CreateShelving(System, Racking.Value).DefaultTopShelf();
        }

        /// <summary>
        /// Runs before a carriage length change. An out-of-range length is reported and clamped
        /// into range instead of rejected. The maximum is 688 (800 - 112) for Tortatia clients, 600
        /// otherwise, and 603 whenever loop air is on.
        /// </summary>
        private void BeforeUpdate()
        {
            var validRange = new VRange(50f, MoClientAccess.IsTortatia() ? 800 - 112 : 600);
            var carriageLength = CarriageLength.GetCarriageLength();
            // Loop air replaces the range outright, so with it on the cap is 603 for every client.
            if (AddLoopAir.Value)
            {
                validRange = new VRange(50f, 603f);
            }
            // A length inside the range passes with no message.
            if (validRange.IsBetween(carriageLength.Length))
            {
                return;
            }
            var title = Globalization.GetText("Error");
            var format = Globalization.GetText("Valid carriage length are ({0} to {1})");
            var min = Foundation.UnitSystem.Measure.Format(validRange.Minimum);
            var max = Foundation.UnitSystem.Measure.Format(validRange.Maximum);
            UIService.ShowError(string.Format(format, min, max), title);
            // For example, with loop air on, a length of 700 shows the 50 to 603 message, is
            // truncated to that range and is then written back to the view model.
            carriageLength.Truncate(validRange.Minimum, validRange.Maximum);
            CarriageLength.SetCarriageLength(carriageLength);
        }

        /// <summary>
        /// Only the bolted GrowRak racking is offered.
        /// </summary>
        private static IList<Choice<string>> GetRackingChoices()
        {
            var items = new[]
            {
                "BoltedGROWRAK"
            };
            return ChoiceHelper.GetRackingChoices(items);
        }

        /// <summary>
        /// Bay lengths offered: two sizes when loop air is on or the client is not Tortatia, five
        /// sizes otherwise.
        /// </summary>
        private IList<Choice<float>> GetShelfLengths()
        {
            var baseValues = new GenericCollection<float>();
            // Loop air is checked first, so it limits the list to two sizes even for Tortatia
            // clients. The five Tortatia sizes run from 50.25 to 98.25 in steps of 12.
            if (AddLoopAir.Value)
            {
                baseValues = new GenericCollection<float>
                {
                    50.25f,
                    98.25f
                };
            }
            else if (!MoClientAccess.IsTortatia())
            {
                baseValues = new GenericCollection<float>
                {
                    50.25f,
                    98.25f
                };
            }
            else
            {
                baseValues = new GenericCollection<float>
                {
                    50.25f,
                    62.25f,
                    74.25f,
                    86.25f,
                    98.25f
                };
            }

            // The label of each choice is formatted in the current unit system, while its value
            // stays the raw number.
            return baseValues.Select(value => new Choice<float>(value, UnitSystem.Current.MeasureSystem.Format(value))).ToList();
        }
    }
}
