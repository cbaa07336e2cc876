/*
 * Builds the Telletra option screen as nested notebooks of controls bound to a
 * TelletraSystemProperty over the cloned system. Create assembles the top-level pages,
 * CreateOptionsPage adds the options sub-notebook, and CreateOptionsSystemPage adds that
 * sub-notebook's General and Carriage pages. Building the General page stores the floor and ramps
 * controls in fields and subscribes to the low-profile-rail property. That handler then enables or
 * disables those two controls, so the page must be built before the handler runs.
 */
using Foundation;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.MoSystems.Telletra {
    /// <summary>
    /// Option screen for a Telletra system; edits the cloned system, not the original.
    /// </summary>
    public class TelletraGenericControl : GenericSystemControl {
        /// <summary>
        /// The cloned system cast to TelletraSystem. It is passed to the controls that need the
        /// system itself, such as floor, panel spacing and handle options.
        /// </summary>
        protected TelletraSystem telletraSystem;
        protected Control FloorControl;
        protected Control RampsControl;
        protected Control FrontCarriageCover;
        protected Control RearCarriageCover;
        /// <summary>
        /// The property set is built once in the constructor over the clone, and every page takes
        /// its bindings from it, so edits land on the clone.
        /// </summary>
        protected TelletraSystemProperty SystemProperty;

        public TelletraGenericControl(CoreSystem system) : base(system) {
           SetTitle(Globalization.GetText("Telletra Properties"));
            // The cast yields null if the clone is not a TelletraSystem, and the next line would
            // then fail.
            telletraSystem = CloneSystem as TelletraSystem;
            SystemProperty = new TelletraSystemProperty(telletraSystem);
            CurrentProperty = SystemProperty;
        }

        /// <summary>
        /// Pages are built eagerly, so each call builds a fresh control tree. Through the General
        /// options page, each call also reassigns FloorControl and RampsControl and adds another
        /// low-profile-rail subscription.
        /// </summary>
        public override Control Create() {
            Notebook pages = Factory.Current.CreateNotebook();
            pages.AddPage(new Page("General", SystemGeneralPage.Create(SystemProperty, true)));
            pages.AddPage(new Page("Options", CreateOptionsPage()));
            pages.AddPage(new Page("Colors", BaseColorPage.Create(SystemProperty)));
            return pages;
        }

        /// <summary>
        /// Hook for subclasses to add pages after Shelf in the options notebook; it does nothing
        /// here.
        /// </summary>
        protected virtual void AppendOptionPage(Notebook notebook) {}

        protected Control CreateOptionsPage() {
            Notebook pages = Factory.Current.CreateNotebook();
            pages.AddPage(new Page("System", CreateOptionsSystemPage()));
            pages.AddPage(new Page("Shelving", BaseOptionShelvingPage.Create(SystemProperty)));
            pages.AddPage(new Page("Shelf", ShelfOptionControl.Create(new ShelfProperty(SystemProperty))));
            AppendOptionPage(pages);
            return pages;
        }

        /// <summary>
        /// Builds the Carriage options column; it is virtual so a subclass can replace the whole
        /// column.
        /// </summary>
        protected virtual Control CreateOptionsSystemCarriagePage() {
            FlowLayout layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            layout.Add(BumperControl.Create("Bumper", SystemProperty.Bumpers));
            layout.Add(PanelSpacingControl.Create(telletraSystem, SystemProperty.PanelSpacing));
            layout.Add(HandleOptionControl.Create(telletraSystem, SystemProperty.HandleOption));
            // The brake checkbox appears only when the static check on the current system allows
            // it. Changing MechanicalSafetyBrake also rebuilds the bumper choices in
            // TelletraSystemProperty.
            if(TelletraSystem.HasMechanicalSafetyBrakeOption(SystemProperty.CurrentSystem)) {
                layout.Add(Factory.Current.CreateCheckBox("Mechanical Safety Brake", SystemProperty.MechanicalSafetyBrake));
            }
            layout.Add(Factory.Current.CreateCheckBox("Use Columns Instead of Panels", SystemProperty.Column));
            layout.Add(NoShelvingOptionControl.Create(SystemProperty.NoShelvingOption));
            return layout;
        }

        /// <summary>
        /// The floor control takes cell (0, 1).
        /// </summary>
        protected Control CreateOptionsSystemGeneralPage() {
            // The base and rails groups take the first two cells of the grid, and the floor and
            // ramps controls take the other two.
            TableLayout layout = Factory.Current.CreateTableLayout(2, 2);
            layout.Add(CreateOptionsBase(), 0, 0);
            layout.Add(CreateOptionsRails(), 1, 0);
            // FloorControl and RampsControl must be assigned before the LowProfileRailChanged call
            // below, which sets their Enabled state.
            FloorControl = FloorOptionControl.Create(telletraSystem, SystemProperty.FloorOption);
            layout.Add(FloorControl, 0, 1);
            RampsControl = CreateOptionsRamps();
            layout.Add(RampsControl, 1, 1);
            // Calling the handler once makes the controls start in the state that matches the
            // current rail value, and the subscription covers later changes. The handler is never
            // unsubscribed.
            LowProfileRailChanged(SystemProperty.LowProfileRail);
            SystemProperty.LowProfileRail.Changed += LowProfileRailChanged;
            return layout;
        }

        protected Control CreateOptionsSystemPage() {
            Notebook pages = Factory.Current.CreateNotebook();
            pages.AddPage(new Page("General", CreateOptionsSystemGeneralPage()));
            pages.AddPage(new Page("Carriage", CreateOptionsSystemCarriagePage()));

            return pages;
        }

        private Control CreateOptionsBase() {
            GroupBox group = Factory.Current.CreateGroupBox("Carriage Sections");
            FlowLayout layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            layout.Add(Factory.Current.CreateCheckBox("Only Small Parts (To Fit in Elevators)", SystemProperty.OnlySmallParts));
            layout.Add(Factory.Current.CreateCheckBox("Only Extra Small Parts (72\" max)", SystemProperty.OnlyExtraSmallParts));
            layout.Add(Factory.Current.CreateCheckBox("Dual Access", SystemProperty.DualAccess));
            group.Add(layout);
            return group;
        }

        private Control CreateOptionsRails() {
            GroupBox group = Factory.Current.CreateGroupBox("Rails");
            FlowLayout layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            // The Has Rails checkbox is offered only when MoClientAccess.IsTortatia() returns
            // true.
            if(MoClientAccess.IsTortatia())
                layout.Add(Factory.Current.CreateCheckBox("Has Rails", SystemProperty.HasRails));
            layout.Add(Factory.Current.CreateCheckBox("Low Profile Rail", SystemProperty.LowProfileRail));
            layout.Add(Factory.Current.CreateCheckBox("Stainless Rail", SystemProperty.StainlessRail));
            layout.Add(Factory.Current.CreateCheckBox("No Grout (Provided By The Installer)", SystemProperty.NoGrout));
            layout.Add(Factory.Current.CreateCheckBox("No Rails Hardware (Provided By The Installer)", SystemProperty.NoRailsHardware));
            layout.Add(Factory.Current.CreateCheckBox("Rails Cover", SystemProperty.RailsCover));
            layout.Add(Factory.Current.CreateCheckBox("Rails With Self Leveling Screw", SystemProperty.RailsWithSelfLevelingScrew));
            // The combo lists the choices that TelletraSystemProperty sets up for SkirtCount, from
            // 0 None through 3 Two Sides + One Spare.
            layout.Add(LabeledControlFactory.CreateLabledComboBox("End Floor Skirt", SystemProperty.SkirtCount).CreateLayout());
            group.Add(layout);
            return group;
        }

        private Control CreateOptionsRamps() {
            GroupBox group = Factory.Current.CreateGroupBox("Ramps");
            FlowLayout layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Horizontal);
            layout.Add(RampOptionControl.Create("Front", SystemProperty.FrontRampOption));
            layout.Add(RampOptionControl.Create("Rear", SystemProperty.RearRampOption));
            group.Add(layout);
            return group;
        }

        /// <summary>
        /// Ignores its argument and reads the rail value directly. With Low Profile Rail checked,
        /// the floor and ramps controls are greyed out, and the property class also clears their
        /// Exists values in that case.
        /// </summary>
        private void LowProfileRailChanged(Property<bool> property) {
            FloorControl.Enabled = !SystemProperty.LowProfileRail.Value;
            RampsControl.Enabled = !SystemProperty.LowProfileRail.Value;
        }
    }
}
