/*
 * Builds the general settings page for a system: a vertical flow layout holding a labeled table of
 * shelving, carriage, height, tier, shelf and depth controls, plus an optional grid of carriage
 * counts. Only Create is public; it builds the page and returns its layout, while the Changed
 * handlers registered in InitializeRules capture the instance. ShowHide runs once at construction
 * and again whenever the shelving or shelf type changes, toggling rows and the double-face combo
 * boxes according to the current shelving rule.
 */
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class SystemGeneralPage
    {
        private SystemGeneralPage(BaseSystemProperty system, bool carriageCounts)
        {
            _currentSystemProperty = system;
            // The carriage length property is bound to the system before CarriageLengthControl is
            // created from it below.
            system.CarriageLength.CarriageLength.SetSystem(system.CurrentSystem);
            _layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            var shelvingControl = ShelvingControl.Create(system.CurrentSystem, system.Shelving);
            _shelvingOptionControl = ShelvingOptionControl.Create(system.CurrentSystem, system.ShelvingOption);
            var carriageLengthControl = CarriageLengthControl.Create(system.CarriageLength);
            var shelfSupportControl = ShelfSupportControl.Create(system.ShelfSupportOption);
            var heightControl = HeightControl.Create(system.CurrentSystem, system.Height);
            var tierControl = TiersControl.Create(system.Tiers);
            var shelfTypesControl = ShelfTypesControl.Create(system.CurrentSystem, system.ShelfType);
            var shelfDepthsControl = ShelfDepthsControl.Create(system.CurrentSystem, system.ShelfDepth);

            LabeledControlCollection properties = new LabeledControlCollection();
            properties.AddLabeled("Shelving", shelvingControl);
            _shelvingOptionLabeled = properties.AddLabeled("Shelving Option", _shelvingOptionControl);
            properties.AddLabeled("Carriage Length", carriageLengthControl.Layout);
            _shelfSupportLabeled = properties.AddLabeled("Shelf Support", shelfSupportControl);
            properties.AddLabeled("Height", heightControl);
            _tiersLabeled = properties.AddLabeled("Tiers", tierControl);
            _shelfTypeLabeled = properties.AddLabeled("Shelf Type", shelfTypesControl);
            properties.AddLabeled("Shelf Depth", shelfDepthsControl);
            _baseShelfDepthLabeled = properties.AddLabeled("Base Shelf Depth", Factory.Current.CreateComboBox(system.BaseShelfDepth, false));
            _folderSizeLabeled = properties.AddLabeled("Folder Size", Factory.Current.CreateComboBox(system.FolderSize, false));
            _layout.Add(properties.CreateTable());
            // The count grid is always built, even when it is not added, because ShowHide reads
            // its four combo boxes and would throw on null fields.
            var carriageCountLayout = CreateCarriageCount(system);
            // The carriage count grid appears only for a new system and only when the caller asks
            // for it.
            if (system.CurrentSystem.IsNew && carriageCounts)
                _layout.Add(carriageCountLayout);
            // Must come last, since ShowHide reads the labeled rows and combo boxes assigned
            // above.
            InitializeRules();
        }

        public static Control Create(BaseSystemProperty system, bool carriageCounts)
        {
            return new SystemGeneralPage(system, carriageCounts)._layout;
        }

        /// <summary>
        /// Cells are added as column, row in a 5-by-3 grid. The aisle count and aisle width combo
        /// boxes are not kept in fields, so ShowHide never changes them.
        /// </summary>
        private Control CreateCarriageCount(BaseSystemProperty system)
        {
            //  [Blank]  |  DF        |  SF        |  [Blank]   |  [Blank]
            //  Mobile   |  comboBox  |  comboBox  |  Aisle     |  [Blank]
            //  Fixed    |  comboBox  |  comboBox  |  comboBox  |  comboBox

            var layout = Factory.Current.CreateTableLayout(5, 3);
            _doubleFaceMobileComboBox = Factory.Current.CreateComboBox(system.DoubleFaceMobileCount, false);
            _singleFaceMobileComboBox = Factory.Current.CreateComboBox(system.SingleFaceMobileCount, false);
            _doubleFaceFixedComboBox = Factory.Current.CreateComboBox(system.DoubleFaceFixedCount, false);
            _singleFaceFixedComboBox = Factory.Current.CreateComboBox(system.SingleFaceFixedCount, false);
            layout.Add(Factory.Current.CreateControl(), 0, 0);
            layout.Add(Factory.Current.CreateLabel("DF"), 1, 0);
            layout.Add(Factory.Current.CreateLabel("SF"), 2, 0);
            layout.Add(Factory.Current.CreateLabel("Mobile"), 0, 1);
            layout.Add(Factory.Current.CreateLabel("Fixed"), 0, 2);
            layout.Add(_doubleFaceMobileComboBox, 1, 1);
            layout.Add(_singleFaceMobileComboBox, 2, 1);
            layout.Add(_doubleFaceFixedComboBox, 1, 2);
            layout.Add(_singleFaceFixedComboBox, 2, 2);
            layout.Add(Factory.Current.CreateControl(), 3, 0);
            layout.Add(Factory.Current.CreateLabel("Aisle"), 3, 1);
            layout.Add(Factory.Current.CreateComboBox(system.AisleCount, false), 3, 2);
            layout.Add(Factory.Current.CreateControl(), 4, 0);
            layout.Add(Factory.Current.CreateControl(), 4, 1);
            layout.Add(Factory.Current.CreateComboBox(system.AisleWidth, false), 4, 2);
            return layout;
        }

        private void InitializeRules()
        {
            ShowHide();
            _currentSystemProperty.Shelving.Changed += (x => { ShowHide(); });
            _currentSystemProperty.ShelfType.Changed += (x => { ShowHide(); });
        }

        /// <summary>
        /// The SectionShelving option shows the shelving option row and hides the shelf type, shelf
        /// support and tiers rows. The folder size and base shelf depth rows follow the system's
        /// X-ray and base shelf depth checks.
        /// </summary>
        private void ShowHide()
        {
            var shelvingRule = _currentSystemProperty.CurrentSystem.Shelving();
            _folderSizeLabeled.Visible = _currentSystemProperty.CurrentSystem.HasXRay();
            _baseShelfDepthLabeled.Visible = _currentSystemProperty.CurrentSystem.HasBaseShelfDepth();
            _shelvingOptionLabeled.Visible = shelvingRule.HasOption("SectionShelving");
            _shelfTypeLabeled.Visible = !shelvingRule.HasOption("SectionShelving");
            _shelfSupportLabeled.Visible = !shelvingRule.HasOption("SectionShelving");
            _tiersLabeled.Visible = !shelvingRule.HasOption("SectionShelving");
            // For GreenRak, both double-face counts are disabled and reset to 0, leaving only
            // single-face counts. Any other shelving re-enables all four boxes but keeps their
            // values.
            if (shelvingRule.GetName() == "GreenRak")
            {
                _singleFaceMobileComboBox.Enabled = true;
                _singleFaceFixedComboBox.Enabled = true;
                _doubleFaceMobileComboBox.Enabled = false;
                _doubleFaceMobileComboBox.Value.Value = 0;
                _doubleFaceFixedComboBox.Enabled = false;
                _doubleFaceFixedComboBox.Value.Value = 0;
            }
            else
            {
                _doubleFaceMobileComboBox.Enabled = true;
                _singleFaceMobileComboBox.Enabled = true;
                _doubleFaceFixedComboBox.Enabled = true;
                _singleFaceFixedComboBox.Enabled = true;
            }

            // The shelving option control is refreshed on every run, even while its row is hidden.
            _shelvingOptionControl.Update();
        }

        /// <summary>
        /// Not readonly because they are assigned in CreateCarriageCount rather than directly in
        /// the constructor.
        /// </summary>
        private Utils.Windows.ComboBox<int> _doubleFaceMobileComboBox;
        private Utils.Windows.ComboBox<int> _singleFaceMobileComboBox;
        private Utils.Windows.ComboBox<int> _doubleFaceFixedComboBox;
        private Utils.Windows.ComboBox<int> _singleFaceFixedComboBox;

        private readonly BaseSystemProperty _currentSystemProperty;
        private readonly CustomLabeledControl _baseShelfDepthLabeled;
        private readonly CustomLabeledControl _folderSizeLabeled;
        private readonly FlowLayout _layout;
        private readonly CustomLabeledControl _shelfSupportLabeled;
        private readonly CustomLabeledControl _shelfTypeLabeled;
        private readonly Control _shelvingOptionControl;
        private readonly CustomLabeledControl _shelvingOptionLabeled;
        private readonly CustomLabeledControl _tiersLabeled;
    }
}
