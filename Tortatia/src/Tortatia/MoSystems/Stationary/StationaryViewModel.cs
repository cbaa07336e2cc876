/*
 * StationaryViewModel backs a properties dialog for one fixed unit system, wrapping each editable
 * setting in a child view model or a DataViewModel field. The constructor builds every field,
 * shares the panel type and slat wall fields with ShelvingOptions, and then wires the change
 * handlers. Load copies values from the clone into the fields and then runs the update methods,
 * which set choices, visibility and the levelers lock from the shelving's options. Save writes the
 * fields back into the clone through Apply, rebuilds it, and stores the count. The two commands
 * only close the window with a true or false result, and neither calls Save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using MoDraw.Core;
using Utils.Core;
using Utils.Data;

namespace Tortatia.MoSystems.Stationary
{
    /// <summary>
    /// Edits a clone of the system. The edited system is only read for its count, and changes are
    /// applied to the clone on Save.
    /// </summary>
    public class StationaryViewModel
    {
        /// <summary>
        /// While true, change handlers return early so that values set during Load do not trigger
        /// rule updates halfway through.
        /// </summary>
        bool Loading;

        private FixedUnitSystem EditedSystem { get; }
        /// <summary>
        /// The clone holds the edits. Handlers write the shelving and FixedOnCarriage into it
        /// during editing, so that the rule updates see the new choice before Save runs.
        /// </summary>
        private FixedUnitSystem WorkingSystem { get; }


        public string Title { get; }

        /// <summary>
        /// The count is kept apart from the other settings. Save writes it through the clone's
        /// SystemRef after Initialize.
        /// </summary>
        public DataViewModel<int> Count { get; }

        public SystemGeneralViewModel General { get; }

        public ShelvingOptionsViewModel ShelvingOptions { get; }

        public ShelfOptionsViewModel ShelfOptions { get; }

        public SystemColorsViewModel Colors { get; }

        public DataViewModel<bool> DoubleFace { get; }

        /// <summary>
        /// This same instance is handed to ShelvingOptions as FrontPanelType, so both view models
        /// read and write one object. Its choices are rebuilt from the current shelving in
        /// UpdateShelvingRules.
        /// </summary>
        public DataViewModel<FixedUnitSystem.PanelTypeEnum> PanelType { get; }

        public DataViewModel<FixedUnitSystem.PanelTypeEnum> RearPanelType { get; }

        /// <summary>
        /// Shared with ShelvingOptions. Its visibility is set only by UpdatePanelTypes, and its
        /// value is neither loaded nor saved here.
        /// </summary>
        public DataViewModel<bool> SlatWallHint { get; }

        public DataViewModel<bool> FixedOnCarriage { get; }

        /// <summary>
        /// UpdateLevelers can force this to true and disable it, depending on the shelving and the
        /// kick strip.
        /// </summary>
        public DataViewModel<bool> Levelers { get; }

        public DataViewModel<bool> KickStripSameColor { get; }

        public DataViewModel<bool> CaseTypeDoors { get; }

        public KickStripViewModel KickStrip { get; }

        public DataViewModel<bool> OnlySmallParts { get; }

        public DataViewModel<bool> OnlyExtraSmallParts { get; }

        public AnchoringViewModel Anchoring { get; }

        /// <summary>
        /// Only the visibility of this field is set, in Load from a client setting. Its value is
        /// never loaded or saved.
        /// </summary>
        public DataViewModel<bool> WoodWarning { get; }

        /// <summary>
        /// This command only closes the window with a true result. Values reach the clone only when
        /// Save is called.
        /// </summary>
        public ICommand SaveCommand { get; }

        public ICommand CancelCommand { get; }

        public StationaryViewModel(FixedUnitSystem system)
        {
            EditedSystem = system;
            // The dialog works on this clone, so a cancelled dialog leaves the edited system
            // untouched.
            WorkingSystem = system.Clone() as FixedUnitSystem;
            Title = Globalization.GetText("Stationary Properties");
            Count = new DataViewModel<int> { Title = Globalization.SysString("System Count :") };
            General = new SystemGeneralViewModel();
            ShelvingOptions = new ShelvingOptionsViewModel();
            ShelfOptions = new ShelfOptionsViewModel();
            Colors = new SystemColorsViewModel();
            DoubleFace = new DataViewModel<bool> { Title = Globalization.SysString("SF/DF :") };
            PanelType = new DataViewModel<FixedUnitSystem.PanelTypeEnum>
            {
                Title = Globalization.SysString("Front Panel Type"),
                Visible = true
            };
            RearPanelType = new DataViewModel<FixedUnitSystem.PanelTypeEnum>
            {
                Title = Globalization.SysString("Rear Panel Type"),
                Visible = true
            };
            // Linked before InitializeEvents, so the FrontPanels and EndPanels handlers and the
            // panel type fields refer to the same objects in both view models.
            ShelvingOptions.FrontPanelType = PanelType;
            ShelvingOptions.RearPanelType = RearPanelType;
            SlatWallHint = new DataViewModel<bool> { Title = Globalization.SysString("SlatWall.AccessoriesHint") };
            ShelvingOptions.SlatWallHint = SlatWallHint;
            FixedOnCarriage = new DataViewModel<bool> { Title = Globalization.SysString("Fixed On Carriage (5\")") };
            Levelers = new DataViewModel<bool>
            {
                Title = Globalization.SysString("Levelers/Glides"),
            };
            KickStripSameColor = new DataViewModel<bool> { Title = Globalization.SysString("Kick Strip Same Color") };
            CaseTypeDoors = new DataViewModel<bool> { Title = Globalization.SysString("Case Type Doors") };
            KickStrip = new KickStripViewModel();
            OnlySmallParts = new DataViewModel<bool>
            {
                Title = Globalization.SysString("Only Small Parts (To Fit in Elevators)")
            };
            OnlyExtraSmallParts = new DataViewModel<bool>
            {
                Title = Globalization.SysString("Only Extra Small Parts (72\" max)")
            };
            Anchoring = new AnchoringViewModel();
            WoodWarning = new DataViewModel<bool> { Title = MoDrawMessages.WoodNotProvidedUI };
            // The face choices are fixed. Panel type choices depend on the shelving, so they are
            // filled later in UpdateShelvingRules.
            DoubleFace.SetChoices(GetFaceChoices());
            // Save is only enabled when the client allows editing the document.
            SaveCommand = new DelegateCommand(SaveWindow, MoClientAccess.CanEditDocument);
            CancelCommand = new DelegateCommand(Cancel);
            // Runs last, because the handlers it attaches refer to fields that must already exist.
            InitializeEvents();
        }

        /// <summary>
        /// Call after construction, because until then every field holds its default value. Setting
        /// values here may raise the handlers, and the Loading flag stops the guarded ones from
        /// acting on a half-loaded state.
        /// </summary>
        public void Load()
        {
            Loading = true;
            // The count comes from the edited system's reference, while every other value comes
            // from the clone.
            Count.Value = EditedSystem.SystemRef.GetCount();
            General.Load(WorkingSystem);
            ShelvingOptions.Load(WorkingSystem);
            // Shelf options are loaded from the clone's DefaultOption, and Apply saves them back
            // to the same option.
            ShelfOptions.Load(WorkingSystem, WorkingSystem.DefaultOption);
            Colors.Load(WorkingSystem);
            DoubleFace.Value = WorkingSystem.DoubleFace;
            // The front is read with true and the rear with false, while Apply writes the two
            // PanelType properties directly.
            PanelType.Value = WorkingSystem.GetPanelType(true);
            RearPanelType.Value = WorkingSystem.GetPanelType(false);
            FixedOnCarriage.Value = WorkingSystem.FixedOnCarriage;
            Levelers.Value = WorkingSystem.Levelers;
            KickStripSameColor.Value = WorkingSystem.KickStripSameColor;
            CaseTypeDoors.Value = WorkingSystem.GeneralOption.CabinetDoors.Value;
            KickStrip.Load(WorkingSystem.GeneralOption.KickStrip.Value);
            OnlySmallParts.Value = WorkingSystem.GeneralOption.OnlySmallParts.Value;
            OnlyExtraSmallParts.Value = WorkingSystem.GeneralOption.OnlyExtraSmallParts.Value;
            Anchoring.Load(WorkingSystem.Anchoring);
            // GetVisible turns a false client setting into null, which hides the warning.
            WoodWarning.Visible = GetVisible(MoClientAccess.NoWoodShowUIWarning);
            // Cleared before the updates below, because UpdateShelfOptions and UpdateLevelers
            // return early while loading.
            Loading = false;
            // UpdatePanelTypes and UpdateShelvingRules have no Loading check, but they run here
            // once every field holds its loaded value. The visibility and choices then match the
            // final state.
            UpdatePanelTypes();
            UpdateShelvingRules();
            UpdateShelfOptions();
            UpdateLevelers();
        }

        public void Save()
        {
            Apply();
            // Relink and initialize only after every value has been applied, so derived parts are
            // rebuilt from the final settings.
            WorkingSystem.ReLink();
            WorkingSystem.Initialize();
            WorkingSystem.SystemRef.SetCount(Count.Value);
        }

        /// <summary>
        /// Mirrors Load field by field, so a setting added to one of the two methods also needs
        /// adding to the other. The kick strip and anchoring view models save into objects owned by
        /// the clone.
        /// </summary>
        private void Apply()
        {
            General.Save(WorkingSystem);
            // Adding rows are saved after the general settings, as a separate step on the same
            // clone.
            General.SaveAddingRows(WorkingSystem);
            ShelvingOptions.Save(WorkingSystem);
            ShelfOptions.Save(WorkingSystem, WorkingSystem.DefaultOption);
            Colors.Save(WorkingSystem);
            WorkingSystem.DoubleFace = DoubleFace.Value;
            WorkingSystem.PanelType = PanelType.Value;
            WorkingSystem.RearPanelType = RearPanelType.Value;
            WorkingSystem.FixedOnCarriage = FixedOnCarriage.Value;
            WorkingSystem.Levelers = Levelers.Value;
            WorkingSystem.KickStripSameColor = KickStripSameColor.Value;
            WorkingSystem.GeneralOption.CabinetDoors.Value = CaseTypeDoors.Value;
            KickStrip.Save(WorkingSystem.GeneralOption.KickStrip.Value);
            WorkingSystem.GeneralOption.OnlySmallParts.Value = OnlySmallParts.Value;
            WorkingSystem.GeneralOption.OnlyExtraSmallParts.Value = OnlyExtraSmallParts.Value;
            Anchoring.Save(WorkingSystem.Anchoring);
        }

        private void SaveWindow()
        {
            // The true result tells the caller to keep the edits. Applying them is left to Save.
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        private void InitializeEvents()
        {
            // After the shelving changes, the shelving rules, shelf options and levelers are
            // refreshed in that order, once the new value is in the clone.
            General.Shelving.ValueChanged += delegate
            {
                if (Loading)
                {
                    return;
                }
                // This is an exact string comparison, so only this exact value sets the panel
                // types to Textured.
                if (General.Shelving.Value == "Galrotor")
                {
                    // Switching to this shelving forces both panel types to Textured before the
                    // panel choices are rebuilt.
                    PanelType.Value = FixedUnitSystem.PanelTypeEnum.Textured;
                    RearPanelType.Value = FixedUnitSystem.PanelTypeEnum.Textured;
                }
                // Written into the clone because UpdateShelvingRules reads the shelving from
                // WorkingSystem.
                WorkingSystem.GeneralOption.Shelving = General.Shelving.Value;
                UpdateShelvingRules();
                UpdateShelfOptions();
                UpdateLevelers();
            };
            // These two handlers are not guarded here. UpdateShelfOptions checks Loading itself.
            General.ShelfType.ValueChanged += UpdateShelfOptions;
            General.ShelfSupport.ValueChanged += UpdateShelfOptions;
            FixedOnCarriage.ValueChanged += delegate
            {
                if (Loading)
                {
                    return;
                }
                // Written straight into the clone because UpdateShelvingRules reads WorkingSystem,
                // and the slat wall choice depends on how the system is fixed.
                WorkingSystem.FixedOnCarriage = FixedOnCarriage.Value;
                UpdateShelvingRules();
            };
            // The levelers lock depends on whether a kick strip exists and on its height, so a
            // change to either one re-evaluates it.
            KickStrip.Exists.ValueChanged += UpdateLevelers;
            KickStrip.Height.ValueChanged += UpdateLevelers;
            // These handlers have no Loading check. Visibility then follows every panel value and
            // panel toggle, including the ones set during Load.
            PanelType.ValueChanged += UpdatePanelTypes;
            RearPanelType.ValueChanged += UpdatePanelTypes;
            ShelvingOptions.FrontPanels.ValueChanged += UpdatePanelTypes;
            ShelvingOptions.EndPanels.ValueChanged += UpdatePanelTypes;
        }

        /// <summary>
        /// Example: with FrontPanels on and PanelType set to SlatWall, the hint is visible. With
        /// FrontPanels off, the hint gets null and is hidden even though the value is still
        /// SlatWall.
        /// </summary>
        private void UpdatePanelTypes()
        {
            bool showFrontPanels = ShelvingOptions.FrontPanels.Value;
            bool showBackPanels = ShelvingOptions.EndPanels.Value;
            PanelType.Visible = showFrontPanels;
            RearPanelType.Visible = showBackPanels;
            // The slat wall hint is shown only when a panel that is both visible and set to
            // SlatWall exists, on the front or the rear.
            bool slatWall = (showFrontPanels && PanelType.Value == FixedUnitSystem.PanelTypeEnum.SlatWall) ||
                            (showBackPanels && RearPanelType.Value == FixedUnitSystem.PanelTypeEnum.SlatWall);
            SlatWallHint.Visible = GetVisible(slatWall);
        }

        private void UpdateShelvingRules()
        {
            // Reads from the clone, which is why the shelving and FixedOnCarriage handlers write
            // their value into WorkingSystem before calling this.
            AbstractShelving shelving = WorkingSystem.Shelving();
            // Each field gets its own new list built from the same shelving, so the front and rear
            // offer identical choices.
            PanelType.SetChoices(GetPanelTypeChoices(shelving));
            RearPanelType.SetChoices(GetPanelTypeChoices(shelving));
            // Each field is shown only when the shelving has the named option. Otherwise it gets
            // null.
            FixedOnCarriage.Visible = GetVisible(shelving.HasOption("FixedOnCarriage"));
            KickStripSameColor.Visible = GetVisible(shelving.HasOption("KickStripSameColor"));
            CaseTypeDoors.Visible = GetVisible(shelving.HasOption("Doors"));
            KickStrip.Exists.Visible = GetVisible(shelving.HasOption("KickStrip"));
            ShelvingOptions.UpdateVisibility(WorkingSystem);
            Colors.UpdateVisibility(WorkingSystem);
        }

        private void UpdateShelfOptions()
        {
            if (Loading)
            {
                return;
            }
            // The choices depend on the selected shelf type and on the support type of the
            // selected shelf support.
            ShelfOptions.UpdateChoices(General.ShelfType.Value, General.ShelfSupport.Value.SupportType);
        }

        private void UpdateLevelers ()
        {
            if (Loading) return;

            // Re-enabled first so that leaving the locking condition frees the checkbox again.
            Levelers.Enabled = true;
            // Example: with shelving "SmartShelf", a kick strip present and a height of 1.5,
            // levelers become true and locked. With a height of 2, the checkbox stays enabled and
            // keeps its current value, which may still be true from an earlier lock.
            if (General.Shelving.Value != "SmartShelf" && General.Shelving.Value != "Hybria")
            {
                return;
            }
            if (!KickStrip.Exists.Value)
            {
                return;
            }
            // For these two shelvings, a 1.5 kick strip forces levelers on and locks the checkbox.
            if (MathService.NotEquals(KickStrip.Height.Value, 1.5f))
            {
                return;
            }
            Levelers.Value = true;
            Levelers.Enabled = false;
        }

        /// <summary>
        /// The choices are added in a fixed order: Textured, Steel, Slat Wall, Wood Only. Steel
        /// maps to the Plain value.
        /// </summary>
        private IEnumerable<Choice<FixedUnitSystem.PanelTypeEnum>> GetPanelTypeChoices(AbstractShelving shelving)
        {
            List<Choice<FixedUnitSystem.PanelTypeEnum>> choices = new List<Choice<FixedUnitSystem.PanelTypeEnum>>();
            if (shelving.HasOption("TexturedPanels"))
            {
                choices.Add(new Choice<FixedUnitSystem.PanelTypeEnum>(FixedUnitSystem.PanelTypeEnum.Textured,
                    Globalization.SysString("Textured")));
            }
            // Steel is always offered. The other panel types depend on shelving options and client
            // settings.
            choices.Add(new Choice<FixedUnitSystem.PanelTypeEnum>(FixedUnitSystem.PanelTypeEnum.Plain,
                Globalization.SysString("Steel")));
            // Slat wall needs both the shelving option and a system fixed on the floor, as the
            // clone reports it.
            if (shelving.HasOption("SlatPanels") && WorkingSystem.IsFixedOnFloor())
            {
                choices.Add(new Choice<FixedUnitSystem.PanelTypeEnum>(FixedUnitSystem.PanelTypeEnum.SlatWall,
                    Globalization.SysString("Slat Wall")));
            }
            // Wood Only is left out when the client turns off wood panels and tops.
            if (!MoClientAccess.NoWoodPanelsAndTopsOption)
            {
                choices.Add(new Choice<FixedUnitSystem.PanelTypeEnum>(FixedUnitSystem.PanelTypeEnum.WoodOnly,
                    Globalization.SysString("Wood Only")));
            }
            return choices;
        }

        /// <summary>
        /// This is a lazy iterator that always yields Single Face (false) and then Double Face
        /// (true).
        /// </summary>
        private static IEnumerable<Choice<bool>> GetFaceChoices()
        {
            yield return new Choice<bool>(false, Globalization.SysString("Single Face"));
            yield return new Choice<bool>(true, Globalization.SysString("Double Face"));
        }

        /// <summary>
        /// Returns null rather than false when hidden; the view model gives null its own meaning as
        /// a hidden state.
        /// </summary>
        private static bool? GetVisible(bool visible)
        {
            if (visible)
            {
                return true;
            }
            return null;
        }
    }
}
