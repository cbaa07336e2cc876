/*
 * Backs the Bulk&Roll dialog by exposing each setting as a DataViewModel that carries its value,
 * its choice list and its visibility or enabled state. The constructor creates the fields, fills
 * their choice lists, then attaches change handlers that rebuild dependent lists. A Racking change
 * refreshes height, depth, beam, level and section lists, a height change refreshes levels, a beam
 * change refreshes both shelf option sets, and a rail type change refreshes grout visibility and
 * rail calculations. The parameterless Save and Cancel only close the window. Save(system) then
 * copies the fields back, replaces rows for new systems, and calls Build and Initialize.
 */
using Foundation;
using Foundation.Drawing;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.Products.GreenRak2;
using Tortatia.Products.Shared;
using Tortatia.Products.BulkRak;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Utils.Core;
using Foundation.Windows;

namespace Tortatia.Products.BulkNRoll
{
	/// <summary>
	/// Dialog model for a Bulk&amp;Roll system: Load copies a system into the fields, Save writes
	/// them back and rebuilds the system.
	/// </summary>
	public class BulkNRollViewModel
	{
		#region Properties

		public string Title { get; private set; }

		public DataViewModel<string> Racking { get; private set; }

		/// <summary>
		/// Holds the carriage as three section lists; its BeforeUpdate hook is wired to this
		/// class's range check.
		/// </summary>
		public Shared.CarriageLengthViewModel CarriageLength { get; private set; }

		public DataViewModel<float> RackingHeight { get; private set; }

		public DataViewModel<int> LevelsPerBay { get; private set; }

		public DataViewModel<string> BeamType { get; private set; }

		public DataViewModel<float> RackingDepth { get; private set; }

		public AddingRowsViewModel AddingRows { get; private set; }

		public DataViewModel<string> HandleColor { get; private set; }

		public DataViewModel<bool> DualAccess { get; private set; }

		public DataViewModel<bool> TopBeam { get; private set; }

		public ShelfOptionsViewModel TopBeamOptions { get; private set; }

		public ShelfOptionsViewModel BeamOptions { get; private set; }

		/* new */
		public DataViewModel<GreenRakSystem.RailTypeEnum> RailType { get; private set; }

		public DataViewModel<GreenRakSystem.RailCalculationEnum> RailCalculation { get; private set; }

		public DataViewModel<bool> SkipValidateSeismicRail { get; private set; }

		public DataViewModel<bool> MinimumText { get; private set; }

		public DataViewModel<bool> NoGrout { get; private set; }

		public ICommand SaveCommand { get; private set; }

		public ICommand CancelCommand { get; private set; }

		public DataViewModel<string> SystemColor { get; private set; }

        /// <summary>
        /// Load copies this from the system, but Save(system) tests system.IsNew directly, so
        /// changing this property does not change what Save does.
        /// </summary>
        public bool IsNew { get; set; }
        public DataViewModel<bool> IsBulkRakBoltedPreassembled { get; private set; }

        #endregion Properties

        /// <summary>
        /// A new shelving is created on every access from the current Racking value, so it always
        /// follows the selection.
        /// </summary>
        private AbstractShelving CurrentShelving => AbstractShelving.CreateShelving(null, this.Racking.Value);

		/// <summary>
		/// Falls back to HOOKED when there is no shelving or it offers no support option.
		/// </summary>
		private ShelfSupport.SupportType SupportType => CurrentShelving?.GetAvailableShelfSupportOption()?.FirstOrDefault()?.SupportType ?? ShelfSupport.SupportType.HOOKED;

		#region Constructors

		/// <summary>
		/// Fields are created before InitializeChoices because choice building reads Racking.Value,
		/// RackingHeight.Value and BeamType.Value. Handlers are attached last, so filling the
		/// initial lists does not run them.
		/// </summary>
		public BulkNRollViewModel()
		{
            this.Title = "BULK&ROLL";

            this.Racking = new DataViewModel<string> { Title = "Racking" };
            this.CarriageLength = new CarriageLengthViewModel { BeforeUpdate = BeforeUpdate };
            this.RackingHeight = new DataViewModel<float> { Title = "Racking Height" };
            this.LevelsPerBay = new DataViewModel<int> { Title = "Levels per Bay" };
            this.BeamType = new DataViewModel<string> { Title = "Beam Type" };
            this.RackingDepth = new DataViewModel<float> { Title = "Racking Depth" };
            this.AddingRows = new AddingRowsViewModel();
            this.HandleColor = new DataViewModel<string> { Title = "Handle Color" };
            this.DualAccess = new DataViewModel<bool> { Title = "Dual Access" };
            this.TopBeam = new DataViewModel<bool> { Title = "Top Beam" };
            this.TopBeamOptions = new ShelfOptionsViewModel();
            this.BeamOptions = new ShelfOptionsViewModel();

            /* new */
            this.RailType = new DataViewModel<GreenRakSystem.RailTypeEnum> { Title = "Rail Type" };
            this.RailCalculation = new DataViewModel<GreenRakSystem.RailCalculationEnum> { Title = "Rail Calculation" };
            this.SkipValidateSeismicRail = new DataViewModel<bool> { Title = "Ignore Seismic Rail Validation" };
            this.MinimumText = new DataViewModel<bool> { Title = "Requires a floor levelness of 5/16\" maximum variation over 10'." };
            this.NoGrout = new DataViewModel<bool> { Title = "No Grout" };
            this.IsBulkRakBoltedPreassembled = new DataViewModel<bool> { Title = "BulkRak Bolted Preassembled" };
            this.SystemColor = new DataViewModel<string> { Title = "Color" };
            // This binds the parameterless Save, which only closes the window with a true result.
            SaveCommand = new DelegateCommand(Save, MoClientAccess.CanEditDocument);
			CancelCommand = new DelegateCommand(Cancel);

			InitializeChoices();
			InitializeEvents();
		}

		#endregion Constructors

		#region Methods

        /// <summary>
        /// Racking is assigned before the values whose choice lists depend on it, so any list
        /// refresh from its change handler happens before those values are set.
        /// </summary>
        public void Load(GreenRakSystem system)
		{
			Racking.Value = system.GeneralOption.Shelving;
			// The system stores one carriage length; it is split into section widths here, and
			// Save recombines them with GetCarriageLength.
			CarriageLength.SetSections(system.GeneralOption.CarriageLength.Value.GetSectionWidths());
			RackingHeight.Value = system.DefaultOption.Height.Value;
			LevelsPerBay.Value = system.DefaultOption.Tiers;
			BeamType.Value = system.DefaultOption.ShelfType;
			RackingDepth.Value = system.DefaultOption.ShelfDepth.Value;
			// Only a Steel canopy top loads as true. Any other canopy type loads as false, and
			// Save then writes NoTop.
			TopBeam.Value = system.GeneralOption.CanopyTopType.Value == CanopyTop.TypeEnum.Steel;
			HandleColor.Value = system.HandleOption.Value.Color;
			DualAccess.Value = system.GeneralOption.DualAccess;
			TopBeamOptions.Load(system, system.TopShelfOptions);
			BeamOptions.Load(system, system.DefaultOption);

            /* new */
            RailType.Value = system.RailType;
            // RailType is set first so its handler has already refreshed the rail calculation
            // choices this value is taken from.
            RailCalculation.Value = system.RailCalculation;
            SkipValidateSeismicRail.Value = system.SkipValidateSeismicRail;
            // MinimumText is a flag that tracks whether Minimum rail calculation is selected, not
            // user text.
            MinimumText.Value = system.RailCalculation == GreenRakSystem.RailCalculationEnum.Minimum;
            NoGrout.Value = system.NoGrout;
            SystemColor.Value = system.ColorOption.System;
            // Starting rows are reset on every Load and only take effect when Save runs for a new
            // system.
            AddingRows.CountSingleFaceFixed.Value = 0;
			AddingRows.CountSingleFaceMobile.Value = 3;
			AddingRows.CountDoubleFaceFixed.Value = 0;
			AddingRows.CountDoubleFaceMobile.Value = 0;
			AddingRows.AisleCount.Value = 1;
			AddingRows.AisleWidth.Value = 48;
			// IsGroutVisible returns null unless the rail is embedded seismic.
			NoGrout.Visible = IsGroutVisible();

            /* BRB Preassembled */
            IsBulkRakBoltedPreassembled.Value = system.IsPreassembledShelving;

            // Kept for the dialog's use; Save(system) does not read it.
            IsNew = system.IsNew;
		}

        /// <summary>
        /// Writes each field back to the same system member that Load read it from, so a Load then
        /// Save round trip keeps the values. The canopy type is the exception, as noted below.
        /// </summary>
        public void Save(GreenRakSystem system)
		{
			system.GeneralOption.Shelving = Racking.Value;
			system.GeneralOption.CarriageLength.Value = CarriageLength.GetCarriageLength();
			system.DefaultOption.Height.Value = RackingHeight.Value;
			system.DefaultOption.Tiers = LevelsPerBay.Value;
			system.DefaultOption.ShelfType = BeamType.Value;
			system.DefaultOption.ShelfDepth.Value = RackingDepth.Value;
			system.GeneralOption.CanopyTopType.Value = TopBeam.Value ? CanopyTop.TypeEnum.Steel : CanopyTop.TypeEnum.NoTop;
			system.HandleOption.Value.Color = HandleColor.Value;
			system.GeneralOption.DualAccess = DualAccess.Value;
			// Top beam options are saved even when TopBeam is false.
			TopBeamOptions.Save(system, system.TopShelfOptions);
			BeamOptions.Save(system, system.DefaultOption);

            /* new */
            system.RailType = RailType.Value;
            system.RailCalculation = RailCalculation.Value;
            system.SkipValidateSeismicRail = SkipValidateSeismicRail.Value;
            system.NoGrout = NoGrout.Value;
            system.IsPreassembledShelving = IsBulkRakBoltedPreassembled.Value;
            system.ColorOption.System = SystemColor.Value;

            // Only a new system gets its rows replaced; existing layouts keep their rows and are
            // only rebuilt.
            if (system.IsNew)
			{
				// Clearing first makes the carriages and aisles added below the only rows in the
				// system.
				system.ClearRows();
                // Mobile carriages come before fixed ones and double face before single face
                // within each group; AutoArrange then lays them out.
                system.AddCarriages(AddingRows.CountDoubleFaceMobile.Value, true, true);
                system.AddCarriages(AddingRows.CountSingleFaceMobile.Value, false, true);
                system.AddCarriages(AddingRows.CountDoubleFaceFixed.Value, true, false);
                system.AddCarriages(AddingRows.CountSingleFaceFixed.Value, false, false);
                // With the defaults set by Load and no user changes, this adds three single-face
                // mobile carriages and one aisle of width 48.
                system.AddAisles(AddingRows.AisleCount.Value, AddingRows.AisleWidth.Value);
                system.AutoArrange();
            }

            // Build runs before Initialize, after every field has been copied in.
            system.Build();
            system.Initialize();
		}

		/// <summary>
		/// These only close the dialog with a result; the caller applies Save(system).
		/// </summary>
		private void Save()
		{
			UIService.CloseWindow(this, true);
		}

		private void Cancel()
		{
			UIService.CloseWindow(this, false);
		}

		#endregion Methods

		#region Initialization

		/// <summary>
		/// This fills each choice list once; the handlers in InitializeEvents refresh the
		/// Racking-dependent lists later.
		/// </summary>
		private void InitializeChoices()
		{
			// Only a Tortatia user may skip the seismic rail check.
			SkipValidateSeismicRail.Enabled = MoClientAccess.IsTortatia();
			Racking.SetChoices(GetRackingChoices());
			// Lists that depend on Racking are filled after Racking's choices, so CurrentShelving
			// reflects them.
			RackingHeight.SetChoices(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableHeights()));
			RackingDepth.SetChoices(GetDepthChoices());
			BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs()));
			LevelsPerBay.SetChoices(GetLevelsPerBayChoices());

			// All three sections offer the same fixed lengths, independent of racking.
			CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
			CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
			CarriageLength.Sec3Range.SetChoices(GetShelfLengths());

			// The four carriage counts and the aisle count share the same integer bounds.
			AddingRows.CountSingleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
			AddingRows.CountSingleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
			AddingRows.CountDoubleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
			AddingRows.CountDoubleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
			AddingRows.AisleCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
			// The widths run from 24 to 96 in steps of 6, so the default of 48 from Load is on the
			// list (24 + 4 * 6).
			AddingRows.AisleWidth.SetChoices(ChoiceHelper.GetMeasureChoices(24, 96, 6));

			// Both option sets are built from the current beam type and the first support type of
			// the current shelving.
			TopBeamOptions.UpdateChoices(BeamType.Value, SupportType);
			BeamOptions.UpdateChoices(BeamType.Value, SupportType);

			/* new */
			RailType.SetChoices(GetRailTypes());
			// Rail calculation choices depend on the rail type selected at this point; the
			// RailType handler rebuilds them on every change.
			RailCalculation.SetChoices(GreenRakSystem.GetRailCalculations(RailType.Value));
            IsBulkRakBoltedPreassembled.Visible = BulkRakBoltedShelving.IsBulkRakBoltedShelving(Racking.Value);
            HandleColor.SetChoices(ChoiceHelper.GetColors(ColorChart.Black, ColorChart.TortatiaRed, ColorChart.TortatiaGreen));
			SystemColor.SetChoices(ChoiceHelper.GetColors(ColorChart.HDGrey, ColorChart.PolarWhiteFDA));
		}

		/// <summary>
		/// CurrentShelving is read inside the filter, so a new shelving is created for each
		/// candidate tier count.
		/// </summary>
		private IEnumerable<Choice<int>> GetLevelsPerBayChoices()
		{
			// Keeps tier counts up to 20 that the shelving allows at the current height.
			return ChoiceHelper.GetTiers(20).Where(x => CurrentShelving.FilterTiers(x.Value, RackingHeight.Value));
		}

		private bool? IsGroutVisible()
		{
			if (RailType.Value == GreenRakSystem.RailTypeEnum.EmbeddedSeismic) return true;
			return null;
		}

		private void InitializeEvents()
		{
			// This refreshes the same racking-dependent lists as InitializeChoices. Section
			// lengths are rebuilt too, even though GetShelfLengths does not depend on racking.
			Racking.ValueChanged += () =>
			{
				RackingHeight.SetChoices(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableHeights()));
				RackingDepth.SetChoices(GetDepthChoices());
				BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs()));
				LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
				CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
				CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
				CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
				IsBulkRakBoltedPreassembled.Visible = BulkRakBoltedShelving.IsBulkRakBoltedShelving(Racking.Value);
			};

			// Only the level list depends on height, through FilterTiers.
			RackingHeight.ValueChanged += () =>
			{
				LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
			};

			BeamType.ValueChanged += () =>
			{
				TopBeamOptions.UpdateChoices(BeamType.Value, SupportType);
				BeamOptions.UpdateChoices(BeamType.Value, SupportType);
			};

			// Grout visibility is updated before the rail calculation list is replaced.
			RailType.ValueChanged += () =>
			{
				NoGrout.Visible = IsGroutVisible();
				RailCalculation.SetChoices(GreenRakSystem.GetRailCalculations(RailType.Value));
			};

			RailCalculation.ValueChanged += () =>
			{
				// Keeps the flag in step with the selection, in the same way Load sets it.
				MinimumText.Value = RailCalculation.Value == GreenRakSystem.RailCalculationEnum.Minimum;
			};
		}

		/// <summary>
		/// Called through the CarriageLengthViewModel's BeforeUpdate hook. For a user who is not a
		/// Tortatia user, a length of 620 falls outside 50 to 600, so the error is shown and the
		/// length is clamped toward 600.
		/// </summary>
		private void BeforeUpdate()
		{
			// Carriage length must stay within 50 to 688 for a Tortatia user, 50 to 600 otherwise;
			// anything outside is reported and clamped.
			var validCarriageLengthRange = new VRange(50, MoClientAccess.IsTortatia() ? 688 : 600);
			var currentCarriageLength = CarriageLength.GetCarriageLength();

			// A valid length returns without a message and without touching the sections.
			if (validCarriageLengthRange.IsBetween(currentCarriageLength.Length)) return;

			var title = Globalization.GetText("Error");
			var format = Globalization.GetText("Valid carriage length are ({0} to {1})");
			var min = UnitSystem.Measure.Format(validCarriageLengthRange.Minimum);
			var max = UnitSystem.Measure.Format(validCarriageLengthRange.Maximum);
			UIService.ShowError(string.Format(format, min, max), title);

			currentCarriageLength.Truncate(validCarriageLengthRange.Minimum, validCarriageLengthRange.Maximum);
			// The clamped length is written back so the sections show the corrected total.
			CarriageLength.SetCarriageLength(currentCarriageLength);
		}

		#endregion Initialization

		#region Helpers

		/// <summary>
		/// These two racking keys are the same ones GetDepthChoices switches on.
		/// </summary>
		private static IList<Choice<string>> GetRackingChoices()
		{
			return ChoiceHelper.GetRackingChoices("BoltedBULKRAK", "4DWideSpan3");
		}

		/// <summary>
		/// Depths come from a new shelving for the current racking. 4DWideSpan3 and any other key
		/// share the unfiltered branch.
		/// </summary>
		private IList<Choice<float>> GetDepthChoices()
		{
			var result = new List<Choice<float>>();
			switch (Racking.Value)
			{
				case "BoltedBULKRAK":
					// Bolted racking only offers depths from 24 to 48.
					result.AddRange(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableDepths().Where(x => x >= 24 && x <= 48)));
					break;
				case "4DWideSpan3":
				default:
					result.AddRange(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableDepths()));
					break;
			}
			return result;
		}

		private static IList<Choice<float>> GetShelfLengths()
		{
			// Section lengths in whole feet plus 2.25; e.g. 4 gives 4 * 12 + 2.25 = 50.25, 8 gives
			// 98.25.
			var sections = new List<float> { 4, 5, 6, 7, 8 }
				.Select(value => value * 12 + 2.25f)
				.ToList();

			// Each choice keeps the computed number as its value and uses the current measure
			// system's formatting only for its label.
			var result = sections.Select(value => new Choice<float>(value, UnitSystem.Current.MeasureSystem.Format(value)));
			return result.ToList();
		}

		/// <summary>
		/// These are three fixed options. Only EmbeddedSeismic makes the No Grout option visible,
		/// through IsGroutVisible.
		/// </summary>
		private static IList<Choice<GreenRakSystem.RailTypeEnum>> GetRailTypes()
		{
			return new[]
			{
				new Choice<GreenRakSystem.RailTypeEnum> (GreenRakSystem.RailTypeEnum.TopMounted,"Top Mounted"),
				new Choice<GreenRakSystem.RailTypeEnum> (GreenRakSystem.RailTypeEnum.TopMountedSeismic,"Seismic Top Mounted (3/8\" Anchors)"),
				new Choice<GreenRakSystem.RailTypeEnum> (GreenRakSystem.RailTypeEnum.EmbeddedSeismic,"Seismic Embedded (3/8\" Anchors)")
			};
		}

		#endregion Helpers
	}
}
