/*
 * Builds the editable option set for one shelf, or for the system's default shelf, by wrapping
 * option objects in Utils.Data properties and filling each with its allowed choices. One
 * constructor draws from a BaseSystemProperty and its DefaultOption, the other from a concrete
 * Shelf inside a GroupShelf, and both end by calling Initialize. Initialize fills the shelf type
 * list, then InitializeOptions rebuilds the per-option choice lists from CurrentShelf. The lists
 * are rebuilt again whenever the shelf type changes and, in the system form, whenever the system's
 * shelf support choice changes. So the choices follow whichever shelf CurrentShelf resolves to at
 * each rebuild.
 */
using System.Collections.Generic;
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class ShelfProperty
    {
        /// <summary>
        /// Set only by the shelf constructor; it stays null in the system form, where CurrentShelf
        /// falls back on SystemProperty instead.
        /// </summary>
        protected readonly Shelf Shelf;
        /// <summary>
        /// Set only by the system constructor; when non-null it takes precedence over Shelf in
        /// CurrentShelf, and Initialize also listens to its shelf support choice.
        /// </summary>
        protected readonly BaseSystemProperty SystemProperty;
        public ShelfChoiceOptionProperty BookSupport;
        public Utils.Data.Property<bool> CenterStop;
        /// <summary>
        /// Left null by the system constructor, which is why InitializeClosingSide checks for null
        /// before filling it.
        /// </summary>
        public Utils.Data.CustomOptionProperty<ClosingSide.Side> ClosingSide;
        public BaseSystem CurrentSystem;
        public Utils.Data.Property<int> DifferentKeyCountProperty;
        public ShelfChoiceOptionProperty Divider;
        public ShelfChoiceOptionProperty FrontStop;
        public ShelfChoiceOptionProperty Lighting;
        public ShelfChoiceOptionProperty Pot;
        public ShelfChoiceOptionProperty Plant;
        public ShelfChoiceOptionProperty WireMeshDecking;
        /// <summary>
        /// Built only by the shelf constructor and not refilled by InitializeOptions, so it stays
        /// null in the system form.
        /// </summary>
        public ShelfChoiceOptionProperty DropPanel;
        public Utils.Data.Property<float> DrawerHeightProperty;
        public Utils.Data.Property<float> FrontStopHeightProperty;
        /// <summary>
        /// Null in the system form; InitializeShelfSide then offers only Both.
        /// </summary>
        public GroupShelf GroupShelf;
        public Utils.Data.Property<string> IndustrialDividersProperty;
        public Utils.Data.Property<bool> LabelHolderProperty;
        public Utils.Data.Property<float> PositionProperty;
        public Utils.Data.Property<bool> ReferenceShelfProperty;
        public Utils.Data.Property<Shelf.ShelfSide> ShelfSideProperty;
        public Utils.Data.Property<int> TextileHookCountProperty;
        public Utils.Data.CustomOptionProperty<ShelfSupportOption> ShelfSupportOption;
        public Utils.Data.Property<string> ShelfTypeProperty;
        public ShelfChoiceOptionProperty WireBookSupport;
        public Utils.Data.Property<float> XRayHeightProperty;
        public Utils.Data.Property<int> XRayMiddleCountProperty;
        public Utils.Data.Property<int> XRaySideCountProperty;
        public Utils.Data.Property<LoopAirs.LoopAirShelf.FanType> LoopAirFanType;
        public Utils.Data.Property<float> LoopAirTubeDiameter;
        public Utils.Data.Property<int> LoopAirKits;

        public Shelf CurrentShelf
        {
            get
            {
                // SystemProperty is checked first, so in the system form the result is
                // SystemProperty.Shelf even though Shelf is null; in the shelf form SystemProperty
                // is null and the shelf given to the constructor is returned.
                if (SystemProperty != null)
                    return SystemProperty.Shelf;
                else
                    return Shelf;
            }
        }

        /// <summary>
        /// Builds the system-wide default form. Shelf type is the system's own ShelfType property,
        /// so a change to it is shared with the system, while position and side are standalone
        /// VariableProperty values not tied to any shelf.
        /// </summary>
        public ShelfProperty(BaseSystemProperty systemProperty)
        {
            SystemProperty = systemProperty;
            CurrentSystem = systemProperty.CurrentSystem;
            ShelfTypeProperty = systemProperty.ShelfType;
            PositionProperty = new Utils.Data.VariableProperty<float>();
            ShelfSideProperty = new Utils.Data.VariableProperty<Shelf.ShelfSide>();
            // Each option property below wraps the matching option object of the system's
            // DefaultOption, so edits land in the defaults rather than in a shelf.
            DefaultOption defaultOption = systemProperty.CurrentSystem.DefaultOption;
            BookSupport = new ShelfChoiceOptionProperty(defaultOption.BookSupportOption);
            WireBookSupport = new ShelfChoiceOptionProperty(defaultOption.WireBookSupportOption);
            Divider = new ShelfChoiceOptionProperty(defaultOption.DividerOption);
            FrontStop = new ShelfChoiceOptionProperty(defaultOption.FrontStopOption);
            Lighting = new ShelfChoiceOptionProperty(defaultOption.LightingOption);
            Pot = new ShelfChoiceOptionProperty(defaultOption.PotOption);
            Plant = new ShelfChoiceOptionProperty(defaultOption.PlantOption);
            WireMeshDecking = new ShelfChoiceOptionProperty(defaultOption.WireMeshDeckingOption);
            CenterStop = defaultOption.CenterBackStopOption.CreateCheckedProperty();
            LabelHolderProperty = defaultOption.LabelHolderOption.CreateCheckedProperty();
            ReferenceShelfProperty = defaultOption.ReferenceShelfOption.CreateCheckedProperty();
            // The three X-ray properties are each made from XRayDividerOption.Value, which is read
            // three times here; the shelf constructor reads it once into a local instead.
            XRaySideCountProperty = defaultOption.XRayDividerOption.Value.CreateSideCountProperty();
            XRayMiddleCountProperty = defaultOption.XRayDividerOption.Value.CreateMiddleCountProperty();
            XRayHeightProperty = defaultOption.XRayDividerOption.Value.CreateHeightProperty();
            LoopAirFanType = defaultOption.LoopAirOptions.Value.CreateFanTypeProperty();
            LoopAirTubeDiameter = defaultOption.LoopAirOptions.Value.CreateTubeDiameterProperty();
            LoopAirKits = defaultOption.LoopAirOptions.Value.CreateKitsProperty();
            GeneralOption generalOption = systemProperty.CurrentSystem.GeneralOption;
            // The different key count lives on the system's GeneralOption in both forms, not on
            // the shelf or its defaults.
            DifferentKeyCountProperty = generalOption.CreateProperty<int>("DifferentKeysCount");
            ShelfSupportOption = new Utils.Data.CustomOptionProperty<ShelfSupportOption>(defaultOption.ShelfSupportOption);

            DrawerHeightProperty = defaultOption.CreateProperty<float>("DrawerHeight");
            FrontStopHeightProperty = defaultOption.CreateProperty<float>("FrontStopHeight");
            IndustrialDividersProperty = defaultOption.CreateProperty<string>("IndustrialDividers");
            TextileHookCountProperty = defaultOption.CreateProperty<int>("TextileHookCount");
            // Must run last: it reads ShelfTypeProperty, CurrentSystem, every option property
            // assigned above, and CurrentShelf, which needs SystemProperty or Shelf already set.
            Initialize();
        }

        /// <summary>
        /// Builds the per-shelf form, where each property is bound to a named value or option
        /// object of the given shelf, so edits go into that shelf. Unlike the system form, it also
        /// builds DropPanel and ClosingSide.
        /// </summary>
        public ShelfProperty(BaseSystem system, GroupShelf groupShelf, Shelf shelf)
        {
            CurrentSystem = system;
            GroupShelf = groupShelf;
            Shelf = shelf;
            ShelfTypeProperty = shelf.CreateProperty<string>("ShelfType");
            PositionProperty = shelf.CreateProperty<float>("Position");
            ShelfSideProperty = shelf.CreateProperty<Shelf.ShelfSide>("Side");
            BookSupport = new ShelfChoiceOptionProperty(shelf.BookSupportOption);
            WireBookSupport = new ShelfChoiceOptionProperty(shelf.WireBookSupportOption);
            Divider = new ShelfChoiceOptionProperty(shelf.DividerOption);
            FrontStop = new ShelfChoiceOptionProperty(shelf.FrontStopOption);
            Lighting = new ShelfChoiceOptionProperty(shelf.LightingOption);
            Pot = new ShelfChoiceOptionProperty(shelf.PotOption);
            Plant = new ShelfChoiceOptionProperty(shelf.PlantOption);
            WireMeshDecking = new ShelfChoiceOptionProperty(shelf.WireMeshDeckingOption);
            DropPanel = new ShelfChoiceOptionProperty(shelf.DropPanelOption);
            CenterStop = shelf.CenterBackStopOption.CreateCheckedProperty();
            LabelHolderProperty = shelf.LabelHolderOption.CreateCheckedProperty();
            ReferenceShelfProperty = shelf.ReferenceShelfOption.CreateCheckedProperty();
            // Read once into a local so the three X-ray properties come from the same value; the
            // loop air options below are handled the same way.
            XRayDividerOption xRayDividerOption = shelf.XRayDividerOption.Value;
            XRaySideCountProperty = xRayDividerOption.CreateSideCountProperty();
            XRayMiddleCountProperty = xRayDividerOption.CreateMiddleCountProperty();
            XRayHeightProperty = xRayDividerOption.CreateHeightProperty();
            LoopAirOptions loopAirOptions = shelf.LoopAirOptions.Value;
            LoopAirFanType = loopAirOptions.CreateFanTypeProperty();
            LoopAirTubeDiameter = loopAirOptions.CreateTubeDiameterProperty();
            LoopAirKits = loopAirOptions.CreateKitsProperty();
            GeneralOption generalOption = CurrentSystem.GeneralOption;
            DifferentKeyCountProperty = generalOption.CreateProperty<int>("DifferentKeysCount");
            ShelfSupportOption = new Utils.Data.CustomOptionProperty<ShelfSupportOption>(shelf.ShelfSupportOption);
            ClosingSide = new Utils.Data.CustomOptionProperty<Tortatia.Products.Shared.ClosingSide.Side>(shelf.ClosingSide);
            DrawerHeightProperty = shelf.CreateProperty<float>("DrawerHeight");
            FrontStopHeightProperty = shelf.CreateProperty<float>("FrontStopHeight");
            IndustrialDividersProperty = shelf.CreateProperty<string>("IndustrialDividers");
            TextileHookCountProperty = shelf.CreateProperty<int>("TextileHookCount");
            Initialize();
        }

        /// <summary>
        /// Fills the shelf type choices from the system's shelves, then rebuilds all option choices
        /// and hooks the handlers that rebuild them later. Each call adds new handlers, so it runs
        /// once per instance, from the constructors.
        /// </summary>
        private void Initialize()
        {
            ShelfTypeProperty.Choices.Clear();
            // One pass per shelf listed by the system's rows; the branch below decides whether the
            // listed type itself or its base shelf variant is offered.
            foreach (Shelf shelf in CurrentSystem.ManagerRows.GetShelfs())
            {
                bool fixed_floor = false;
                // The fixed-floor test reads CurrentShelf, not the loop's shelf, so it gives the
                // same answer on every pass. A shelf with no section or no carriage counts as not
                // fixed to the floor.
                Carriage carriage = CurrentShelf.GetSection()?.Carriage;
                if (carriage != null)
                    fixed_floor = carriage.IsFixedOnFloor;
                // Base shelves, and bottom shelves on a floor-fixed carriage, get each listed type
                // mapped to its base shelf for the system's seismic zone, so the list then holds
                // base shelf types only.
                if (CurrentShelf.IsBaseShelf() || (CurrentShelf.IsBottomShelf() && fixed_floor))
                {
                    string baseShelf = shelf.GetBaseShelf(CurrentSystem.SeismicZone.Value);
                    // Several listed shelves can map to the same base shelf type, so each key is
                    // added once; a temporary shelf built from that key supplies the image and
                    // name.
                    if (!ShelfTypeProperty.Choices.ContainsKey(baseShelf))
                    {
                        Shelf other = Shelf.NewShelf(baseShelf);
                        ShelfTypeProperty.Add(baseShelf, new Utils.Data.PropertyChoice(other.GetImageLink(), other.Name));
                    }
                }
                else
                    ShelfTypeProperty.Add(shelf.ShelfType, new Utils.Data.PropertyChoice(shelf.GetImageLink(), shelf.Name));
            }
            // The choices are published once, after the whole list is built.
            ShelfTypeProperty.UpdateChoices();
            InitializeOptions();
            // Every option list is rebuilt on each shelf type change, since most of them are read
            // from CurrentShelf and its abstract shelf.
            ShelfTypeProperty.Changed += delegate { InitializeOptions(); };
            // In the system form, a change of the system's shelf support choice also rebuilds
            // every option list.
            if (SystemProperty != null)
                SystemProperty.ShelfSupportOption.varShelfSupportOption.Changed += delegate { InitializeOptions(); };
        }

        /// <summary>
        /// The book support count choices come from a fixed RangeInteger(0, 10), while the kinds
        /// offered come from the current shelf's abstract shelf.
        /// </summary>
        private void InitializeBookSupport()
        {
            BookSupport.Count.Clear();
            BookSupport.Count.Add(Utils.Data.DataFactory.RangeInteger(0, 10));
            BookSupport.Count.UpdateChoices();

            BookSupport.Choice.Clear();
            BookSupport.Choice.Add(CurrentShelf.GetAbstractShelf().GetBookSupportChoices());
            BookSupport.Choice.UpdateChoices();
        }

        /// <summary>
        /// There is no closing side in the system form, so nothing is done there. Otherwise the
        /// default value and the custom value each get the same Left and Right choices.
        /// </summary>
        private void InitializeClosingSide()
        {
            if (ClosingSide == null)
                return;
            ClosingSide.DefaultValue.Choices.Clear();
            ClosingSide.DefaultValue.Add(Tortatia.Products.Shared.ClosingSide.Side.Left, "Left");
            ClosingSide.DefaultValue.Add(Tortatia.Products.Shared.ClosingSide.Side.Right, "Right");
            ClosingSide.CustomValue.Choices.Clear();
            ClosingSide.CustomValue.Add(Tortatia.Products.Shared.ClosingSide.Side.Left, "Left");
            ClosingSide.CustomValue.Add(Tortatia.Products.Shared.ClosingSide.Side.Right, "Right");
        }

        private void InitializeDifferentKeys()
        {
            DifferentKeyCountProperty.Clear();
            DifferentKeyCountProperty.Add(Utils.Data.DataFactory.RangeInteger(1, 20));
            DifferentKeyCountProperty.UpdateChoices();
        }

        private void InitializeDivider()
        {
            Divider.Count.Clear();
            Divider.Count.Add(Utils.Data.DataFactory.RangeInteger(0, 10));
            Divider.Count.UpdateChoices();

            Divider.Choice.Clear();
            Divider.Choice.Add(CurrentShelf.GetAbstractShelf().GetDividerOptions());
            Divider.Choice.UpdateChoices();
        }

        /// <summary>
        /// Offers exactly the heights the current shelf reports, each labeled by Measure.Format in
        /// the active unit system; an empty list leaves the property with no choices.
        /// </summary>
        private void InitializeDrawerHeight()
        {
            DrawerHeightProperty.Clear();
            List<float> availableDrawerHeights = CurrentShelf.GetAvailableDrawerHeights();
            foreach (float height in availableDrawerHeights)
                DrawerHeightProperty.Add(height, Foundation.UnitSystem.Measure.Format(height));
            DrawerHeightProperty.UpdateChoices();
        }

        /// <summary>
        /// Same pattern as the drawer heights, but using the shelf's available front stop heights.
        /// </summary>
        private void InitializeFrontStopHeight()
        {
            FrontStopHeightProperty.Clear();
            List<float> availableFrontStopHeights = CurrentShelf.GetAvailableFrontStopHeights();
            foreach (float height in availableFrontStopHeights)
                FrontStopHeightProperty.Add(height, Foundation.UnitSystem.Measure.Format(height));
            FrontStopHeightProperty.UpdateChoices();
        }

        private void InitializeFrontStopOption()
        {
            FrontStop.Choice.Clear();
            FrontStop.Choice.Add(CurrentShelf.GetAbstractShelf().GetFrontStopOptions());
            FrontStop.Choice.UpdateChoices();
        }

        /// <summary>
        /// A fixed set of compartment counts, keyed by the count as a string and paired with its
        /// own option image and label; it does not depend on the shelf.
        /// </summary>
        private void InitializeIndustrialDividers()
        {
            IndustrialDividersProperty.Clear();
            IndustrialDividersProperty.Add("", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-0.png", "0 Compartment"));
            IndustrialDividersProperty.Add("3", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-3.png", "3 Compartments"));
            IndustrialDividersProperty.Add("4", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-4.png", "4 Compartments"));
            IndustrialDividersProperty.Add("6", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-6.png", "6 Compartments"));
            IndustrialDividersProperty.Add("8", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-8.png", "8 Compartments"));
            IndustrialDividersProperty.Add("12", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-12.png", "12 Compartments"));
            IndustrialDividersProperty.Add("16", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-16.png", "16 Compartments"));
            IndustrialDividersProperty.Add("20", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-20.png", "20 Compartments"));
            IndustrialDividersProperty.Add("24", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-24.png", "24 Compartments"));
            IndustrialDividersProperty.Add("32", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-32.png", "32 Compartments"));
            IndustrialDividersProperty.Add("44", new Utils.Data.PropertyChoice("Tortatia/Resources/Options/C-44.png", "44 Compartments"));
            IndustrialDividersProperty.UpdateChoices();
        }

        private void InitializeLightingOption()
        {
            Lighting.Choice.Clear();
            Lighting.Choice.Add(CurrentShelf.GetAbstractShelf().GetLightingOptions());
            Lighting.Choice.UpdateChoices();
        }

        /// <summary>
        /// Rebuilds every choice list; it is called once from Initialize and again by the change
        /// handlers hooked there. Each step clears and refills only its own properties, and no step
        /// reads another step's result, so their order here carries no dependency.
        /// </summary>
        private void InitializeOptions()
        {
            InitializeShelfSide();
            InitializeClosingSide();
            InitializeBookSupport();
            InitializeWireBookSupport();
            InitializeDivider();
            InitializeFrontStopOption();
            InitializeLightingOption();
            InitializePotOption();
            InitializePlantOption();
            InitializeWireMeshDeckingOption();
            InitializeXRay();
            InitializeDifferentKeys();
            InitializeDrawerHeight();
            InitializeFrontStopHeight();
            InitializeIndustrialDividers();
            InitializeTextileHooks();
            InitializeLoopAir();
        }

        private void InitializePotOption()
        {
            Pot.Choice.Clear();
            Pot.Choice.Add(CurrentShelf.GetAbstractShelf().GetPotOptions());
            Pot.Choice.UpdateChoices();
        }
        private void InitializePlantOption()
        {
            Plant.Choice.Clear();
            Plant.Choice.Add(CurrentShelf.GetAbstractShelf().GetPlantOptions());
            Plant.Choice.UpdateChoices();
        }
        /// <summary>
        /// Decking offers a single Default choice whatever the shelf.
        /// </summary>
        private void InitializeWireMeshDeckingOption()
        {
            WireMeshDecking.Choice.Clear();
            WireMeshDecking.Choice.Add("Default", "Default");
            WireMeshDecking.Choice.UpdateChoices();
        }

        /// <summary>
        /// A shelf in a double-faced group can sit on the left or the right face only when its
        /// support is not full depth. A full-depth support, a single-faced group, or no group at
        /// all gives Both.
        /// </summary>
        private void InitializeShelfSide()
        {
            ShelfSideProperty.Clear();
            if (GroupShelf == null)
            {
                ShelfSideProperty.Add(Shelf.ShelfSide.Both, "Both");
                return;
            }
            else
            {
                if (GroupShelf.IsDoubleFace && !CurrentShelf.GetShelfSupportOption().FullDepth)
                {
                    ShelfSideProperty.Add(Shelf.ShelfSide.Left, "Left");
                    ShelfSideProperty.Add(Shelf.ShelfSide.Right, "Right");
                }
                else
                    ShelfSideProperty.Add(Shelf.ShelfSide.Both, "Both");
            }
            ShelfSideProperty.UpdateChoices();
        }

        private void InitializeTextileHooks()
        {
            TextileHookCountProperty.Clear();
            // The upper bound is the abstract shelf's maximum hook count, so a shelf type with a
            // smaller maximum narrows this list on the next rebuild.
            TextileHookCountProperty.Add(Utils.Data.DataFactory.RangeInteger(0, CurrentShelf.GetAbstractShelf().GetMaximumTextileHookCount()));
            TextileHookCountProperty.UpdateChoices();
        }
        private void InitializeWireBookSupport()
        {
            WireBookSupport.Count.Clear();
            WireBookSupport.Count.Add(Utils.Data.DataFactory.RangeInteger(0, 10));
            WireBookSupport.Count.UpdateChoices();

            WireBookSupport.Choice.Clear();
            // Unlike the plain book supports, the wire book support kinds also depend on the
            // shelf's support type.
            WireBookSupport.Choice.Add(CurrentShelf.GetAbstractShelf().GetWireBookSupportChoices(CurrentShelf.SupportType()));
            WireBookSupport.Choice.UpdateChoices();
        }

        private void InitializeXRay()
        {
            XRaySideCountProperty.Clear();
            XRaySideCountProperty.Add(Utils.Data.DataFactory.RangeInteger(0, 2));
            XRaySideCountProperty.UpdateChoices();
            XRayMiddleCountProperty.Clear();
            XRayMiddleCountProperty.Add(Utils.Data.DataFactory.RangeInteger(0, 30));
            XRayMiddleCountProperty.UpdateChoices();
            XRayHeightProperty.Clear();
            // Heights run 5, 6, … 30 in steps of 1.0, giving 26 choices. Whole-number steps add
            // exactly in float, so 30 is reached and included.
            for (float height = 5.0f; height <= 30; height += 1.0f)
                XRayHeightProperty.Add(height, Foundation.UnitSystem.Measure.Format(height));
            XRayHeightProperty.UpdateChoices();
        }

        /// <summary>
        /// The fan type has two fixed choices, and the tube diameter gets the measure range from
        /// RangeMeasure(6, 8, 2).
        /// </summary>
        private void InitializeLoopAir()
        {
            LoopAirFanType.Clear();
            LoopAirFanType.Add(LoopAirs.LoopAirShelf.FanType.S_LINE, "S-Line");
            LoopAirFanType.Add(LoopAirs.LoopAirShelf.FanType.VTX, "VTX");
            LoopAirFanType.UpdateChoices();
            LoopAirTubeDiameter.Clear();
            LoopAirTubeDiameter.Add(Utils.Data.DataFactory.RangeMeasure(6, 8, 2));
            LoopAirTubeDiameter.UpdateChoices();
            LoopAirKits.Clear();
            LoopAirKits.Add(Utils.Data.DataFactory.RangeInteger(1, 3));
            // A fourth kit is offered only if the tube diameter holds exactly 4.0 when this runs.
            // This method is not hooked to diameter changes here, so the kit list is not rebuilt
            // when only the diameter changes.
            if (LoopAirTubeDiameter.Value == 4.0f)
                LoopAirKits.Add(4, "4");
            LoopAirKits.UpdateChoices();
        }
    }
}
