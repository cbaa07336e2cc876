/*
 * Collects a shelf's editable options into view models, decides which of them apply to a given
 * shelf type, and copies their values to and from stored records. UpdateChoices rebuilds the
 * Options collection from the shelf type's capabilities, filling each shown option's choice list
 * first. The Load and Save overloads move values between the view models and a Shelf, a
 * DefaultOption or a ShelfOptions record; in every overload the different-key count goes to the
 * system's general option. Handlers wired in the constructor keep drop panel and wire mesh decking
 * from both being checked, and SetWireMeshAvailable feeds the same enabled rule.
 */
using System.Collections.ObjectModel;
using Foundation;
using static Foundation.Globalization;

namespace Tortatia.Products.Shared {
    public class ShelfOptionsViewModel {
        /// <summary>
        /// Each option view model is created once in the constructor and kept for the object's
        /// lifetime. UpdateChoices only decides whether it appears in Options, so its value
        /// survives being hidden and shown again.
        /// </summary>
        public ShelfOptionViewModel LabelHolder { get; }
        public ShelfOptionViewModel CenterStop { get; }
        public ShelfOptionViewModel ReferenceShelf { get; }
        public ShelfCountOptionViewModel DifferentKeyCount { get; }
        public ShelfCountOptionViewModel TextileHooks { get; }
        public ShelfMeasureChoiceOptionViewModel DrawerHeight { get; }
        public ShelfMeasureChoiceOptionViewModel FrontStopHeight { get; }
        public ShelfStringChoiceOptionViewModel IndustrialDividers { get; }
        public ShelfCountChoiceOptionViewModel Divider { get; }
        public ShelfCountChoiceOptionViewModel BookSupport { get; }
        public ShelfCountChoiceOptionViewModel WireBookSupport { get; }
        public ShelfChoiceOptionViewModel FrontStop { get; }
        public ShelfChoiceOptionViewModel Lighting { get; }
        public ShelfChoiceOptionViewModel Pot { get; }
        public ShelfChoiceOptionViewModel Plant { get; }
        public ShelfChoiceOptionViewModel WireMeshDecking { get; }
        public ShelfChoiceOptionViewModel DropPanel { get; }
        public ShelfXRayDividerViewModel XRayDivider { get; }
        public ShelfLoopAirViewModel LoopAir { get; }
        /// <summary>
        /// The subset of options that apply to the current shelf type. It is cleared and refilled
        /// by each UpdateChoices call, and its item order follows the order of the checks there.
        /// </summary>
        public ObservableCollection<OptionViewModel> Options { get; }

        /// <summary>
        /// When false, UpdateChoices leaves Lighting out of Options and unchecks it, even for a
        /// shelf type that supports lighting. The constructor sets it to true.
        /// </summary>
        public bool AllowLightSupportOption { get; set; }
        /// <summary>
        /// Combined with the drop panel's checked state in UpdateWireMeshDeckingEnabled. Outside
        /// code can change it only through SetWireMeshAvailable, which also reapplies that rule.
        /// </summary>
        public bool WireMeshAvailable { get; private set; } = true;


        public ShelfOptionsViewModel() {
            AllowLightSupportOption = true;
            Options = new ObservableCollection<OptionViewModel>();

            LabelHolder = new ShelfOptionViewModel() { Title = SysString("Label Holder") };
            CenterStop = new ShelfOptionViewModel() { Title = SysString("Center Back Stop") };
            ReferenceShelf = new ShelfOptionViewModel() { Title = SysString("Reference Shelf") };
            DifferentKeyCount = new ShelfCountOptionViewModel() { Title = SysString("Different Key Count") };
            TextileHooks = new ShelfCountOptionViewModel() { Title = SysString("Hooks per Level") };
            DrawerHeight = new ShelfMeasureChoiceOptionViewModel() { Title = SysString("Drawer Height") };
            FrontStopHeight = new ShelfMeasureChoiceOptionViewModel() { Title = SysString("Front Stop Height") };
            IndustrialDividers = new ShelfStringChoiceOptionViewModel() { Title = SysString("Industrial Dividers") };
            XRayDivider = new ShelfXRayDividerViewModel() { Title = SysString("X-Ray Dividers") };
            Divider = new ShelfCountChoiceOptionViewModel() { Title = SysString("Divider") };
            BookSupport = new ShelfCountChoiceOptionViewModel() { Title = SysString("Book Supports") };
            WireBookSupport = new ShelfCountChoiceOptionViewModel() { Title = SysString("WireBook Supports") };
            FrontStop = new ShelfChoiceOptionViewModel() { Title = SysString("Front Stop") };
            Lighting = new ShelfChoiceOptionViewModel() { Title = SysString("Light Support") };
            Pot = new ShelfChoiceOptionViewModel() { Title = SysString("ABS Tray") };
            Plant = new ShelfChoiceOptionViewModel() { Title = SysString("Show Plants") };
            WireMeshDecking = new ShelfChoiceOptionViewModel() { Title = SysString("Decking") };
            DropPanel = new ShelfChoiceOptionViewModel() { Title = SysString("Drop Panel") };
            LoopAir = new ShelfLoopAirViewModel() { Title = SysString("Loop Air") };

            // Must run after every option object exists, because the handlers dereference
            // DropPanel and WireMeshDecking.
            InitializeEvents();
        }

        private void InitializeEvents() {
            // Checking the drop panel unchecks decking and then recomputes whether decking can be
            // enabled. Unchecking the drop panel only recomputes, so decking becomes enabled again
            // if wire mesh is available.
            DropPanel.Checked.ValueChanged += () => {
                if (DropPanel.Checked.Value) {
                    WireMeshDecking.Checked.Value = false;
                }
                UpdateWireMeshDeckingEnabled();
            };

            // Checking decking unchecks and disables the drop panel, and unchecking decking
            // re-enables it. If unchecking the drop panel raises its own ValueChanged, that
            // handler only recomputes decking's enabled flag, which stays true because the drop
            // panel is now unchecked.
            WireMeshDecking.Checked.ValueChanged += () => {
                if (WireMeshDecking.Checked.Value) {
                    DropPanel.Checked.Value = false;
                    DropPanel.Enabled.Value = false;
                } else {
                    DropPanel.Enabled.Value = true;
                }
            };
        }

        /// <summary>
        /// With false, decking is unchecked, which through its handler re-enables the drop panel,
        /// and decking is then disabled. With true, decking becomes enabled only if the drop panel
        /// is not checked.
        /// </summary>
        public void SetWireMeshAvailable(bool available) {
            WireMeshAvailable = available;
            if (!available) {
                WireMeshDecking.Checked.Value = false;
            }
            UpdateWireMeshDeckingEnabled();
        }

        private void UpdateWireMeshDeckingEnabled() {
            // Example: available true and drop panel checked gives true && !true = false.
            // Available false gives false whatever the drop panel state.
            WireMeshDecking.Enabled.Value = WireMeshAvailable && !DropPanel.Checked.Value;
        }

        /// <summary>
        /// Builds a throwaway shelf from the type name only to query its capabilities and limits.
        /// Options left out keep their current view-model values, and Save still writes them; the
        /// one exception is Lighting, which is unchecked when left out.
        /// </summary>
        public void UpdateChoices(string shelfType, ShelfSupport.SupportType supportType) {
            var shelf = AbstractShelf.NewShelf(shelfType);

            // Clearing first keeps repeated calls from adding the same option twice.
            Options.Clear();

            if (shelf.HasBookSupportOption()) {
                // Choices are set before the option is added, so its list is already filled when
                // it enters the collection.
                BookSupport.SetChoices(ChoiceHelper.GetBookSupportChoices(shelfType));
                Options.Add(BookSupport);
            }
            if (shelf.HasWireBookSupportOption()) {
                // This is the only choice list that depends on the support type as well as the
                // shelf type.
                WireBookSupport.SetChoices(ChoiceHelper.GetWireBookSupportChoices(shelfType, supportType));
                Options.Add(WireBookSupport);
            }
            if (shelf.HasDividerOption()) {
                Divider.SetChoices(ChoiceHelper.GetDividerChoices(shelfType));
                Options.Add(Divider);
            }
            if (shelf.HasFrontStopOption()) {
                FrontStop.SetChoices(ChoiceHelper.GetFrontStopChoices(shelfType));
                Options.Add(FrontStop);
            }
            if (shelf.HasCenterBackStopOption()) {
                // CenterStop, LabelHolder, ReferenceShelf, XRayDivider, DifferentKeyCount and
                // LoopAir get no choice list here. Each is only added or left out.
                Options.Add(CenterStop);
            }
            if (shelf.HasLabelHolder()) {
                Options.Add(LabelHolder);
            }
            if (shelf.HasReferenceShelfOption()) {
                Options.Add(ReferenceShelf);
            }
            if (shelf.HasXRayDividerOption()) {
                Options.Add(XRayDivider);
            }
            if (shelf.HasTextileHookOption()) {
                // The choice list goes on the Count member rather than on TextileHooks itself. It
                // holds integers produced by GetIntegerChoices from 0 up to the shelf's maximum
                // hook count.
                TextileHooks.Count.SetChoices(ChoiceHelper.GetIntegerChoices(0, shelf.GetMaximumTextileHookCount()));
                Options.Add(TextileHooks);
            }
            if (shelf.HasDifferentKey()) {
                Options.Add(DifferentKeyCount);
            }
            if (shelf.HasDrawerHeight()) {
                // Drawer and front stop heights come from the shelf instance's own lists, turned
                // into measures, rather than from the type name.
                DrawerHeight.SetChoices(ChoiceHelper.GetMeasures(shelf.GetAvailableDrawerHeights()));
                Options.Add(DrawerHeight);
            }
            if (shelf.HasFrontStopHeight()) {
                FrontStopHeight.SetChoices(ChoiceHelper.GetMeasures(shelf.GetAvailableFrontStopHeights()));
                Options.Add(FrontStopHeight);
            }
            if (shelf.HasIndustrialDividers()) {
                // This choice list does not depend on the shelf type.
                IndustrialDividers.SetChoices(ChoiceHelper.GetIndustrialDividerChoices());
                Options.Add(IndustrialDividers);
            }
            // Both the shelf capability and AllowLightSupportOption must hold. Otherwise the else
            // branch clears Lighting's checked flag, so a hidden lighting option is not saved as
            // checked.
            if (shelf.HasLightingOption() && AllowLightSupportOption) {
                Lighting.SetChoices(ChoiceHelper.GetLightingChoices(shelfType));
                Options.Add(Lighting);
            } else {
                Lighting.Checked.Value = false;
            }
            if (shelf.HasWireMeshDeckingOption()) {
                WireMeshDecking.SetChoices(ChoiceHelper.GetWireMeshChoices(shelfType));
                Options.Add(WireMeshDecking);
            }
            if (shelf.HasDropPanelOption()) {
                DropPanel.SetChoices(ChoiceHelper.GetDropPanelChoices(shelfType));
                Options.Add(DropPanel);
            }
            if (shelf.HasPotOption()) {
                Pot.SetChoices(ChoiceHelper.GetPotChoices(shelfType));
                Options.Add(Pot);
            }
            if (shelf.HasPlantOption()) {
                Plant.SetChoices(ChoiceHelper.GetPlantChoices(shelfType));
                Options.Add(Plant);
            }
            if (shelf.HasLoopAirOption()) {
                Options.Add(LoopAir);
            }
        }

        /// <summary>
        /// Copies every option's stored value into its view model, whether or not it is currently
        /// in Options. The X-ray divider and loop air values are read through the records' Value
        /// members.
        /// </summary>
        public void Load(BaseSystem System, Shelf Shelf) {
            LabelHolder.Load(Shelf.LabelHolderOption);
            CenterStop.Load(Shelf.CenterBackStopOption);
            ReferenceShelf.Load(Shelf.ReferenceShelfOption);
            DifferentKeyCount.Load(System.GeneralOption.DifferentKeysCount);
            DrawerHeight.Load(Shelf.DrawerHeight);
            FrontStopHeight.Load(Shelf.FrontStopHeight);
            IndustrialDividers.Load(Shelf.IndustrialDividers);
            TextileHooks.Load(Shelf.TextileHookCount);
            Divider.Load(Shelf.DividerOption);
            BookSupport.Load(Shelf.BookSupportOption);
            WireBookSupport.Load(Shelf.WireBookSupportOption);
            FrontStop.Load(Shelf.FrontStopOption);
            Lighting.Load(Shelf.LightingOption);
            Pot.Load(Shelf.PotOption);
            Plant.Load(Shelf.PlantOption);
            WireMeshDecking.Load(Shelf.WireMeshDeckingOption);
            DropPanel.Load(Shelf.DropPanelOption);
            XRayDivider.Load(Shelf.XRayDividerOption.Value);
            LoopAir.Load(Shelf.LoopAirOptions.Value);
        }

        /// <summary>
        /// Mirrors the Shelf Load. Options that Save returns as a plain value are assigned back to
        /// the record's properties. The rest write into the existing option objects in place, so
        /// those objects must already exist on the shelf.
        /// </summary>
        public void Save(BaseSystem System, Shelf Shelf) {
            LabelHolder.Save(Shelf.LabelHolderOption);
            CenterStop.Save(Shelf.CenterBackStopOption);
            ReferenceShelf.Save(Shelf.ReferenceShelfOption);
            System.GeneralOption.DifferentKeysCount = DifferentKeyCount.Save();
            Shelf.DrawerHeight = DrawerHeight.Save();
            Shelf.FrontStopHeight = FrontStopHeight.Save();
            Shelf.IndustrialDividers = IndustrialDividers.Save();
            Shelf.TextileHookCount = TextileHooks.Save();
            Divider.Save(Shelf.DividerOption);
            BookSupport.Save(Shelf.BookSupportOption);
            WireBookSupport.Save(Shelf.WireBookSupportOption);
            FrontStop.Save(Shelf.FrontStopOption);
            Lighting.Save(Shelf.LightingOption);
            Pot.Save(Shelf.PotOption);
            Plant.Save(Shelf.PlantOption);
            WireMeshDecking.Save(Shelf.WireMeshDeckingOption);
            DropPanel.Save(Shelf.DropPanelOption);
            XRayDivider.Save(Shelf.XRayDividerOption.Value);
            LoopAir.Save(Shelf.LoopAirOptions.Value);
        }

        /// <summary>
        /// Same field set and same mapping as the Shelf overload, applied to a default-option
        /// record.
        /// </summary>
        public void Load(BaseSystem system, DefaultOption defaultOption) {
            LabelHolder.Load(defaultOption.LabelHolderOption);
            CenterStop.Load(defaultOption.CenterBackStopOption);
            ReferenceShelf.Load(defaultOption.ReferenceShelfOption);
            DifferentKeyCount.Load(system.GeneralOption.DifferentKeysCount);
            DrawerHeight.Load(defaultOption.DrawerHeight);
            FrontStopHeight.Load(defaultOption.FrontStopHeight);
            IndustrialDividers.Load(defaultOption.IndustrialDividers);
            TextileHooks.Load(defaultOption.TextileHookCount);
            Divider.Load(defaultOption.DividerOption);
            BookSupport.Load(defaultOption.BookSupportOption);
            WireBookSupport.Load(defaultOption.WireBookSupportOption);
            FrontStop.Load(defaultOption.FrontStopOption);
            Lighting.Load(defaultOption.LightingOption);
            Pot.Load(defaultOption.PotOption);
            Plant.Load(defaultOption.PlantOption);
            WireMeshDecking.Load(defaultOption.WireMeshDeckingOption);
            DropPanel.Load(defaultOption.DropPanelOption);
            XRayDivider.Load(defaultOption.XRayDividerOption.Value);
            LoopAir.Load(defaultOption.LoopAirOptions.Value);
        }

        /// <summary>
        /// Same write pattern as the Shelf Save. The different-key count still goes to the system,
        /// not to the default option.
        /// </summary>
        public void Save(BaseSystem system, DefaultOption defaultOption) {
            LabelHolder.Save(defaultOption.LabelHolderOption);
            CenterStop.Save(defaultOption.CenterBackStopOption);
            ReferenceShelf.Save(defaultOption.ReferenceShelfOption);
            system.GeneralOption.DifferentKeysCount = DifferentKeyCount.Save();
            defaultOption.DrawerHeight = DrawerHeight.Save();
            defaultOption.FrontStopHeight = FrontStopHeight.Save();
            defaultOption.IndustrialDividers = IndustrialDividers.Save();
            defaultOption.TextileHookCount = TextileHooks.Save();
            Divider.Save(defaultOption.DividerOption);
            BookSupport.Save(defaultOption.BookSupportOption);
            WireBookSupport.Save(defaultOption.WireBookSupportOption);
            FrontStop.Save(defaultOption.FrontStopOption);
            Lighting.Save(defaultOption.LightingOption);
            Pot.Save(defaultOption.PotOption);
            Plant.Save(defaultOption.PlantOption);
            WireMeshDecking.Save(defaultOption.WireMeshDeckingOption);
            DropPanel.Save(defaultOption.DropPanelOption);
            XRayDivider.Save(defaultOption.XRayDividerOption.Value);
            LoopAir.Save(defaultOption.LoopAirOptions.Value);
        }

        /// <summary>
        /// Covers fewer options than the other overloads. Drawer height, front stop height,
        /// industrial dividers, textile hooks and X-ray divider are not loaded and keep their
        /// previous view-model values. LoopAirOptions is passed directly rather than through Value.
        /// </summary>
        public void Load(BaseSystem system, ShelfOptions shelfOptions) {
            LabelHolder.Load(shelfOptions.LabelHolderOption);
            CenterStop.Load(shelfOptions.CenterBackStopOption);
            ReferenceShelf.Load(shelfOptions.ReferenceShelfOption);
            DifferentKeyCount.Load(system.GeneralOption.DifferentKeysCount);
            Divider.Load(shelfOptions.DividerOption);
            BookSupport.Load(shelfOptions.BookSupportOption);
            WireBookSupport.Load(shelfOptions.WireBookSupportOption);
            FrontStop.Load(shelfOptions.FrontStopOption);
            Lighting.Load(shelfOptions.LightingOption);
            Pot.Load(shelfOptions.PotOption);
            Plant.Load(shelfOptions.PlantOption);
            WireMeshDecking.Load(shelfOptions.WireMeshDeckingOption);
            DropPanel.Load(shelfOptions.DropPanelOption);
            LoopAir.Load(shelfOptions.LoopAirOptions);
        }

        /// <summary>
        /// Writes the same subset that the matching Load reads. The five options that overload
        /// omits are not written back to shelfOptions.
        /// </summary>
        public void Save(BaseSystem system, ShelfOptions shelfOptions) {
            LabelHolder.Save(shelfOptions.LabelHolderOption);
            CenterStop.Save(shelfOptions.CenterBackStopOption);
            ReferenceShelf.Save(shelfOptions.ReferenceShelfOption);
            system.GeneralOption.DifferentKeysCount = DifferentKeyCount.Save();
            Divider.Save(shelfOptions.DividerOption);
            BookSupport.Save(shelfOptions.BookSupportOption);
            WireBookSupport.Save(shelfOptions.WireBookSupportOption);
            FrontStop.Save(shelfOptions.FrontStopOption);
            Lighting.Save(shelfOptions.LightingOption);
            Pot.Save(shelfOptions.PotOption);
            Plant.Save(shelfOptions.PlantOption);
            WireMeshDecking.Save(shelfOptions.WireMeshDeckingOption);
            DropPanel.Save(shelfOptions.DropPanelOption);
            LoopAir.Save(shelfOptions.LoopAirOptions);
        }

    }

    /// <summary>
    /// A titled on/off option whose state lives in a single checked flag, copied to and from a
    /// ShelfOption.
    /// </summary>
    public class ShelfOptionViewModel : OptionViewModel {
        public string Title { get; set; }

        /// <summary>
        /// Getter-only, so the DataViewModel instance is created once in the constructor. Any
        /// handler attached to its ValueChanged keeps observing the same object.
        /// </summary>
        public DataViewModel<bool> Checked { get; }

        public ShelfOptionViewModel() {
            Checked = new DataViewModel<bool>();
        }

        public void Load(ShelfOption option) {
            // The option argument is dereferenced, so it must be non-null. Setting Checked.Value
            // here goes through the same DataViewModel that any attached handlers observe.
            Checked.Value = option.Checked;
        }

        public void Save(ShelfOption option) {
            // Writes the flag into the passed record in place rather than returning a new one.
            option.Checked = Checked.Value;
        }
    }
}
