/*
 * Edits a BulkNRollGen2System through one DataViewModel per setting. Load copies the system into
 * those models, and ValueChanged handlers rebuild dependent choice lists as the user edits.
 * Save(system) writes the values back, rebuilds the rows of a new system from the AddingRows
 * counts, then builds and initializes it. The constructor creates every model, fills the choice
 * lists from the current Racking value, and only then wires the handlers. The Save and Cancel
 * commands close the window with a true or false result. CarriageView edits shelf depth and
 * bumpers for a group of carriages, showing the first one's values and writing to all of them.
 */
using Foundation;
using static Foundation.UnitSystem;
using Foundation.Windows;
using Tortatia.MoDraw.Wizards.Golf;
using Tortatia.MoMoney;
using Tortatia.Products.GreenRak2;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Utils.Core;

namespace Tortatia.Products.BulkNRollGen2
{

    #region BulkNRollGen2ViewModel

    public class BulkNRollGen2ViewModel
    {
        public string Title { get; }

        #region Carriages

        public DataViewModel<string> Racking { get; }

        public CarriageLengthViewModel CarriageLength { get; }

        public DataViewModel<float> RackingHeight { get; }

        public DataViewModel<int> LevelsPerBay { get; }

        public DataViewModel<string> BeamType { get; }

        public DataViewModel<float> RackingDepth { get; }

        /// <summary>
        /// In golf mode, heights are limited to the golf list and levels per bay to GetTiers(1) or
        /// GetTiers(2). Load also disables BeamType and the single-face mobile count, and Save runs
        /// the golf wizard.
        /// </summary>
        public DataViewModel<bool> IsGolf { get; set; }

        public AddingRowsViewModel AddingRows { get; }

        #endregion

        #region Handles & Inner Posts

        public DataViewModel<string> HandleColor { get; }

        #endregion

        #region Beams

        public DataViewModel<bool> DualAccess { get; }

        public DataViewModel<bool> TopBeam { get; }

        public ShelfOptionsViewModel TopBeamOptions { get; }

        public ShelfOptionsViewModel BeamOptions { get; }

        #endregion

        #region Rail

        public DataViewModel<GreenRakSystem.RailTypeEnum> RailType { get; }

        public DataViewModel<GreenRakSystem.RailCalculationEnum> RailCalculation { get; }

        public DataViewModel<bool> SkipValidateSeismicRail { get; }

        public DataViewModel<bool> MinimumText { get; }

        #endregion

        #region Column

        public DataViewModel<bool> NoGrout { get; }

        public DataViewModel<string> SystemColor { get; }

        public DataViewModel<BulkNRollGen2System.ColumnEnum> ColumnType { get; }

        #endregion

        public bool IsNew { get; set; }

        public ICommand SaveCommand { get; }

        public ICommand CancelCommand { get; }

        #region Private methods

        /// <summary>
        /// Calls AbstractShelving.CreateShelving on every read instead of caching, so each access
        /// follows the Racking value selected at that moment.
        /// </summary>
        private AbstractShelving CurrentShelving => AbstractShelving.CreateShelving(null, Racking.Value);

        private ShelfSupport.SupportType SupportType
        {
            get
            {
                var shelf = CurrentShelving;
                var shelfSupportOption = shelf?.GetAvailableShelfSupportOption();
                // Uses the support type of the first available support option. It falls back to
                // HOOKED when the shelving or its option list is null, or when the list is empty.
                return shelfSupportOption?.FirstOrDefault()?.SupportType ?? ShelfSupport.SupportType.HOOKED;
            }
        }

        #endregion

        public BulkNRollGen2ViewModel()
        {
            Title = "BULK&ROLL";

#pragma warning disable 618
            IsGolf = new DataViewModel<bool>();
#pragma warning restore 618

            #region Carriages

            Racking = new DataViewModel<string>()
            {
                Title = "Racking",
            };

            // The carriage length model calls BeforeUpdate, which clamps out-of-range lengths back
            // into the allowed range.
            CarriageLength = new CarriageLengthViewModel
            {
                BeforeUpdate = BeforeUpdate
            };
            RackingHeight = new DataViewModel<float>()
            {
                Title = "Racking Height"
            };

            LevelsPerBay = new DataViewModel<int>()
            {
                Title = "Levels per Bay"
            };

            BeamType = new DataViewModel<string>
            {
                Title = "Beam Type",
            };

            RackingDepth = new DataViewModel<float>()
            {
                Title = "Racking Depth"
            };

            AddingRows = new AddingRowsViewModel();

            #endregion

            #region Handles & Inner Posts

            HandleColor = new DataViewModel<string>()
            {
                Title = "Handle Color",
            };

            #endregion

            #region Beams

            DualAccess = new DataViewModel<bool>
            {
                Title = "Dual Access"
            };

            TopBeam = new DataViewModel<bool>()
            {
                Title = "Top Beam"
            };

            TopBeamOptions = new ShelfOptionsViewModel();
            BeamOptions = new ShelfOptionsViewModel();

            #endregion

            #region Rail

            RailType = new DataViewModel<GreenRakSystem.RailTypeEnum>()
            {
                Title = "Rail Type",
            };

            RailCalculation = new DataViewModel<GreenRakSystem.RailCalculationEnum>()
            {
                Title = "Rail Calculation",
            };

            SkipValidateSeismicRail = new DataViewModel<bool>
            {
                Title = "Ignore Seismic Rail Validation"
            };

            MinimumText = new DataViewModel<bool>
            {
                Title = "Requires a floor levelness of 5/16\" maximum variation over 10'."
            };

            #endregion

            #region Column

            NoGrout = new DataViewModel<bool>
            {
                Title = "No Grout"
            };
            SystemColor = new DataViewModel<string>()
            {
                Title = "Color",
            };
            ColumnType = new DataViewModel<BulkNRollGen2System.ColumnEnum>
            {
                Title = "Column Type"
            };

            #endregion

            // The command can only run while CanEditDocument returns true. Running it only closes
            // the window with a true result; the values are written by the
            // Save(BulkNRollGen2System) overload.
            SaveCommand = new DelegateCommand(Save, () => MoClient.MoClientAccess.CanEditDocument());
            CancelCommand = new DelegateCommand(Cancel);

            // Choices are filled before the handlers are attached, so this first fill runs none of
            // the dependent refresh logic.
            InitializeChoices();
            InitializeEvents();
        }

        #region Load & Save methods

        public void Load(BulkNRollGen2System system)
        {
            IsGolf.Value = system.IsGolf;
#pragma warning disable CS0618
            // The golf toggle is shown only for systems that are not golf, so a loaded golf system
            // cannot be switched out of golf mode here.
            IsGolf.Visible = !system.IsGolf;
#pragma warning restore CS0618
            Racking.Value = system.GeneralOption.Shelving;
            // The stored carriage length is split into section widths, which the three section
            // ranges display.
            CarriageLength.SetSections(system.GeneralOption.CarriageLength.Value.GetSectionWidths());
            RackingHeight.Value = system.DefaultOption.Height.Value;
            LevelsPerBay.Value = system.DefaultOption.Tiers;
            BeamType.Value = system.DefaultOption.ShelfType;
            BeamType.Enabled = !IsGolf.Value;
            RackingDepth.Value = system.DefaultOption.ShelfDepth.Value;
            // Only a Steel canopy loads as a top beam. Every other canopy type loads as false, and
            // saving then writes Plastic.
            TopBeam.Value = system.GeneralOption.CanopyTopType.Value == CanopyTop.TypeEnum.Steel;
            HandleColor.Value = system.HandleOption.Value.Color;
            DualAccess.Value = system.GeneralOption.DualAccess;
            TopBeamOptions.Load(system, system.TopShelfOptions);
            BeamOptions.Load(system, system.DefaultOption);
            RailType.Value = system.RailType;
            RailCalculation.Value = system.RailCalculation;
            SkipValidateSeismicRail.Value = system.SkipValidateSeismicRail;
            // Set directly here as well as in the RailCalculation handler, so the note matches the
            // loaded value even if no change event fires.
            MinimumText.Value = system.RailCalculation == GreenRakSystem.RailCalculationEnum.Minimum;
            NoGrout.Value = system.NoGrout;
            SystemColor.Value = system.ColorOption.System;

            ColumnType.Value = system.ColumnType;
            // The row counts are derived from the existing layout. Aisles are counted among the
            // rows, and the aisle width comes from the first aisle, or 0 when there is none.
            // Carriages are split by double-face and mobile flags into four counts. For example,
            // three double-face mobile carriages and one single-face fixed carriage give
            // CountDoubleFaceMobile 3, CountSingleFaceFixed 1 and 0 for the other two.
            AddingRows.AisleCount.Value = system.Rows.Where(x => x.IsAisle).Count();
            AddingRows.AisleWidth.Value = system.Rows.FirstOrDefault(x => x.IsAisle)?.Width ?? 0;
            AddingRows.CountDoubleFaceMobile.Value = system.GetAllCarriages().Where(x => x.IsDoubleFace && x.IsMobile).Count();
            AddingRows.CountSingleFaceMobile.Value = system.GetAllCarriages().Where(x => x.IsDoubleFace == false && x.IsMobile).Count();
            AddingRows.CountDoubleFaceFixed.Value = system.GetAllCarriages().Where(x => x.IsDoubleFace && x.IsMobile == false).Count();
            AddingRows.CountSingleFaceFixed.Value = system.GetAllCarriages().Where(x => x.IsDoubleFace == false && x.IsMobile == false).Count();
            AddingRows.CountSingleFaceMobile.Enabled = !IsGolf.Value;
            // Visible is true only for the embedded seismic rail and null for every other rail
            // type.
            NoGrout.Visible = IsGroutVisible();

            IsNew = system.IsNew;
        }

        public void Save(BulkNRollGen2System system)
        {
            #region Save the Control Values

            system.IsGolf = IsGolf.Value;
            system.GeneralOption.Shelving = Racking.Value;
            // The carriage length is put back together from the three section widths.
            system.GeneralOption.CarriageLength.Value = CarriageLength.GetCarriageLength();
            system.DefaultOption.Height.Value = RackingHeight.Value;
            system.DefaultOption.Tiers = LevelsPerBay.Value;
            system.DefaultOption.ShelfType = BeamType.Value;
            system.DefaultOption.ShelfDepth.Value = RackingDepth.Value;
            system.GeneralOption.CanopyTopType.Value = TopBeam.Value ? CanopyTop.TypeEnum.Steel
                : CanopyTop.TypeEnum.Plastic;

            system.HandleOption.Value.Color = HandleColor.Value;
            system.GeneralOption.DualAccess = DualAccess.Value;

            TopBeamOptions.Save(system, system.TopShelfOptions);
            BeamOptions.Save(system, system.DefaultOption);
            system.RailType = RailType.Value;
            system.RailCalculation = RailCalculation.Value;
            system.SkipValidateSeismicRail = SkipValidateSeismicRail.Value;
            system.NoGrout = NoGrout.Value;

            system.ColorOption.System = SystemColor.Value;
            system.ColumnType = ColumnType.Value;

            #endregion

            // Only a new system is rebuilt from the AddingRows counts. For an existing system
            // those counts are ignored. The rows are cleared, then added in a fixed order:
            // double-face mobile, single-face mobile, double-face fixed, single-face fixed, then
            // aisles. AutoArrange positions the result.
            if (system.IsNew)
            {
                system.ClearRows();
                system.AddCarriages(AddingRows.CountDoubleFaceMobile.Value, true, true);
                system.AddCarriages(AddingRows.CountSingleFaceMobile.Value, false, true);
                system.AddCarriages(AddingRows.CountDoubleFaceFixed.Value, true, false);
                system.AddCarriages(AddingRows.CountSingleFaceFixed.Value, false, false);
                system.AddAisles(AddingRows.AisleCount.Value, AddingRows.AisleWidth.Value);
                system.AutoArrange();
                // A golf system stays new after saving, so its rows are rebuilt again on the next
                // save. Any other system is marked not new.
                system.IsNew = IsGolf.Value;
            }

            // Build and Initialize run on every save, new or not, and the golf wizard runs after
            // them with the chosen level count.
            system.Build();
            system.Initialize();

            if (IsGolf.Value)
            {
                GolfWizard.InitializeGolfSystem(system, LevelsPerBay.Value);
            }
        }

        #endregion

        #region Private methods

        private void Save()
        {
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        /// <summary>
        /// Also attached to IsGolf.ValueChanged, so toggling golf mode refreshes every choice list
        /// at once.
        /// </summary>
        private void InitializeChoices()
        {
            // Skipping seismic rail validation can be chosen only by a Tortatia client.
            SkipValidateSeismicRail.Enabled = MoClient.MoClientAccess.IsTortatia();

            Racking.SetChoices(GetRackingChoices());
            RackingHeight.SetChoices(GetHeightChoices());
            RackingDepth.SetChoices(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableDepths()));
            BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs()));
            LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
            CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
            CarriageLength.Sec3Range.SetChoices(GetShelfLengths());

            AddingRows.CountSingleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 25));
            AddingRows.CountSingleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 25));
            AddingRows.CountDoubleFaceFixed.SetChoices(ChoiceHelper.GetIntegerChoices(0, 25));
            AddingRows.CountDoubleFaceMobile.SetChoices(ChoiceHelper.GetIntegerChoices(0, 25));
            AddingRows.AisleCount.SetChoices(ChoiceHelper.GetIntegerChoices(0, 10));
            AddingRows.AisleWidth.SetChoices(ChoiceHelper.GetMeasureChoices(24f, 96f, 6f));

            // Both beam option lists depend on the beam type and on the support type of the
            // current shelving, so they are refreshed after BeamType gets its choices.
            TopBeamOptions.UpdateChoices(BeamType.Value, SupportType);
            BeamOptions.UpdateChoices(BeamType.Value, SupportType);

            RailType.SetChoices(GetRailTypes());
            // The rail calculation choices depend on the rail type, so they are filled after
            // RailType.
            RailCalculation.SetChoices(GreenRakSystem.GetRailCalculations(RailType.Value));

            HandleColor.SetChoices(ChoiceHelper.GetColors(
                ColorChart.Black, ColorChart.TortatiaRed, ColorChart.TortatiaGreen));

            SystemColor.SetChoices(ChoiceHelper.GetColors(ColorChart.OfferedColors));
            ColumnType.SetChoices(GetColumnChoices());
        }

        private IEnumerable<Choice<int>> GetLevelsPerBayChoices()
        {
            var choices = new List<Choice<int>>();

            // The golf branch uses height alone. A height below 96, such as 46, gives GetTiers(1),
            // and 96 or more gives GetTiers(2). Other racking takes up to 20 tiers and keeps only
            // those the shelving's FilterTiers accepts for the current height.
            if (IsGolf.Value)
            {
                if (RackingHeight.Value < 96)
                {
                    choices.AddRange(ChoiceHelper.GetTiers(1));
                }
                else
                {
                    choices.AddRange(ChoiceHelper.GetTiers(2));
                }
            }
            else
            {
                choices.AddRange(ChoiceHelper.GetTiers(20).
                    Where(x => CurrentShelving.FilterTiers(x.Value, RackingHeight.Value)));
            }

            return choices;
        }

        private bool? IsGroutVisible()
        {
            return RailType.Value == GreenRakSystem.RailTypeEnum.EmbeddedSeismic ? true : (bool?)null;
        }

        private void InitializeEvents()
        {
            IsGolf.ValueChanged += InitializeChoices;
            // Changing the racking refreshes every list that reads CurrentShelving: heights,
            // depths, beam types and levels. The section length lists are fixed but are reset here
            // too.
            Racking.ValueChanged += () =>
            {
                RackingHeight.SetChoices(GetHeightChoices());
                RackingDepth.SetChoices(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableDepths()));
                BeamType.SetChoices(ChoiceHelper.GetShelfs(CurrentShelving.GetAvailableShelfs()));
                LevelsPerBay.SetChoices(GetLevelsPerBayChoices());
                CarriageLength.Sec1Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec2Range.SetChoices(GetShelfLengths());
                CarriageLength.Sec3Range.SetChoices(GetShelfLengths());
            };
            // Levels are filtered again for the new height. At 46, the lower golf height, the
            // level count is forced to 1.
            RackingHeight.ValueChanged += () =>
            {
                LevelsPerBay.SetChoices(GetLevelsPerBayChoices());

                if (RackingHeight.Value == 46f)
                {
                    LevelsPerBay.Value = 1;
                }
            };
            BeamType.ValueChanged += () =>
            {
                TopBeamOptions.UpdateChoices(BeamType.Value, SupportType);
                BeamOptions.UpdateChoices(BeamType.Value, SupportType);
            };
            // The rail type controls both the No Grout visibility and which rail calculations are
            // offered.
            RailType.ValueChanged += () =>
            {
                NoGrout.Visible = IsGroutVisible();
                RailCalculation.SetChoices(GreenRakSystem.GetRailCalculations(RailType.Value));
            };
            RailCalculation.ValueChanged += () =>
            {
                MinimumText.Value = RailCalculation.Value == GreenRakSystem.RailCalculationEnum.Minimum;
            };
        }

        /// <summary>
        /// The allowed range is 50 to 688 for a Tortatia client and 50 to 600 for any other client.
        /// An out-of-range length shows an error and is clamped to the nearest bound, so it is
        /// never rejected outright.
        /// </summary>
        private void BeforeUpdate()
        {
            // The upper bound depends on the client; the lower bound is fixed at 50.
            var range = new VRange(50, MoClient.MoClientAccess.IsTortatia() ? 688 : 600);
            var value = CarriageLength.GetCarriageLength();

            if (range.IsBetween(value.Length))
            {
                return;
            }

            var title = Globalization.GetText("Error");
            var messageFormat = Globalization.GetText("Valid carriage length are ({0} to {1})");
            var minimum = Measure.Format(range.Minimum);
            var maximum = Measure.Format(range.Maximum);

            UIService.ShowError(string.Format(messageFormat, minimum, maximum), title);

            // For example, a 650 length from a client other than Tortatia fails the 50 to 600
            // range, shows the error and is written back as 600.
            value.Truncate(range.Minimum, range.Maximum);
            CarriageLength.SetCarriageLength(value);
        }



        private IList<Choice<string>> GetRackingChoices()
        {
            return ChoiceHelper.GetRackingChoices("Golf BoltedBULKRAK");
        }

        private IList<Choice<float>> GetHeightChoices()
        {
            var choices = new List<Choice<float>>();

            if (IsGolf.Value)
            {
                // The 46 and 96 arguments match the height thresholds that GetLevelsPerBayChoices
                // and the RackingHeight handler test.
                choices.AddRange(ChoiceHelper.GetMeasureChoices(46f, 96f, 50f));
            }
            else
            {
                choices.AddRange(ChoiceHelper.GetMeasures(CurrentShelving.GetAvailableHeights()));
            }
            return choices;
        }

        private static IList<Choice<float>> GetShelfLengths()
        {
            // Lengths of 4 to 8 feet are converted to inches plus 2.25. For example, 4 gives 50.25
            // and 8 gives 98.25, with 62.25, 74.25 and 86.25 in between. Each is formatted with
            // the current measure system.
            var values = new List<float>() { 4f, 5f, 6f, 7f, 8f }.Select(value => value * 12f + 2.25f).ToList();
            return values.Select(value => new Choice<float>(value, Current.MeasureSystem.Format(value))).ToList();
        }

        private static IList<Choice<GreenRakSystem.RailTypeEnum>> GetRailTypes()
        {
            // EmbeddedSeismic is the only rail type that makes the No Grout option visible.
            return new List<Choice<GreenRakSystem.RailTypeEnum>>(3)
            {
                new Choice<GreenRakSystem.RailTypeEnum>(GreenRakSystem.RailTypeEnum.TopMounted, "Top Mounted"),
                new Choice<GreenRakSystem.RailTypeEnum>(GreenRakSystem.RailTypeEnum.TopMountedSeismic, "Seismic Top Mounted (3/8\" Anchors)"),
                new Choice<GreenRakSystem.RailTypeEnum>(GreenRakSystem.RailTypeEnum.EmbeddedSeismic, "Seismic Embedded (3/8\" Anchors)"),
            };
        }

        private static IList<Choice<BulkNRollGen2System.ColumnEnum>> GetColumnChoices()
        {
            return new List<Choice<BulkNRollGen2System.ColumnEnum>>(2)
            {
                new Choice<BulkNRollGen2System.ColumnEnum>(BulkNRollGen2System.ColumnEnum.Metal, "Metal"),
                new Choice<BulkNRollGen2System.ColumnEnum>(BulkNRollGen2System.ColumnEnum.Plastic, "Plastic")
            };
        }
        #endregion


    }

    #endregion


    #region CarriageView

    /// <summary>
    /// Edits shelf depth and bumpers for several carriages at once. Each setting is a combo box
    /// with its own check box, laid out on a General tab.
    /// </summary>
    public class CarriageView : View
    {
        private List<Carriage> Carriages { get; }

        private CustomView<float> ShelfDepth { get; }

        private CustomView<float> BumperLeft { get; }

        private CustomView<float> BumperRight { get; }

        /// <summary>
        /// The list must not be empty, because the depth choices read the first carriage's system.
        /// </summary>
        public CarriageView(List<Carriage> carriages)
        {
            Carriages = carriages;

            ShelfDepth = new CustomView<float>().CreateComboBox("Shelf Depth");
            BumperLeft = new CustomView<float>().CreateComboBox("Bumper Left");
            BumperRight = new CustomView<float>().CreateComboBox("Bumper Right");

            Load();
        }

        public override Control CreateControl()
        {
            var tabView = new TabView();

            var general = new TableLayout().SetContent(new ListOfList<Control>()
            {
                { ShelfDepth.CustomCheckBox, ShelfDepth.Label, ShelfDepth.Control, null },
                { BumperLeft.CustomCheckBox, BumperLeft.Label, BumperLeft.Control , null},
                { BumperRight.CustomCheckBox, BumperRight.Label, BumperRight.Control , null},
                { (Control)null },
            });

            tabView.AddPage("General", general);

            return tabView;
        }

        public void Save()
        {
            // The single set of values shown in the controls is saved into each carriage in the
            // list.
            foreach (var carriage in Carriages)
            {
                ShelfDepth.Save(carriage.ShelfDepth);
                BumperLeft.Save(carriage.BumperLeft);
                BumperRight.Save(carriage.BumperRight);
            }
        }

        #region Helping methods

        private IList<IChoice> GetShelfDepthChoices()
        {
            // The depths come from the first carriage's shelving, so all carriages in the list are
            // treated as sharing one shelving.
            return Choices.GetMeasureChoices(Carriages[0].System.Shelving().GetAvailableDepths());
        }

        private void Load()
        {
            ShelfDepth.SetChoices(GetShelfDepthChoices());
            BumperLeft.SetChoices(Choice.CreateDimensions(0, 1));
            BumperRight.SetChoices(Choice.CreateDimensions(0, 1));

            // The loop stops after the first carriage, so the controls show only that carriage's
            // values.
            foreach (var carriage in Carriages)
            {
                ShelfDepth.Load(carriage.ShelfDepth);
                BumperLeft.Load(carriage.BumperLeft);
                BumperRight.Load(carriage.BumperRight);
                break;
            }
        }

        #endregion
    }

    #endregion
}
