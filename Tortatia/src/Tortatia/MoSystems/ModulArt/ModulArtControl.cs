/*
 * Builds the properties dialog for a ModulArt system: a notebook with one "General" page that
 * holds the system-wide settings above a module editor. All edits go to the base control's
 * CloneSystem rather than to the constructor argument directly. System fields are bound through
 * ModulArtSystemProperty, and each module's fields through a ModulArtModuleProperty. The module
 * editor shows a grid that lists the starter and then the adders. Selecting a row rebuilds the
 * editor panel for that module, "+" appends a new adder, and "-" removes the selected one but
 * never the starter.
 */
using Tortatia.Products.Shared;
using Utils.Windows;

namespace Tortatia.MoSystems.ModulArt {
	public class ModulArtControl : CoreSystemControl {
		private readonly ModulArtSystem CurrentSystem;
		private readonly ModulArtSystemProperty SystemProperty;

		public ModulArtControl(CoreSystem system) : base(system) {
			SetTitle(Foundation.Globalization.GetText("ModulArt Properties"));
			// The dialog works on the base class's CloneSystem, so both CurrentSystem and
			// SystemProperty wrap that object, not the system passed in.
			this.CurrentSystem = this.CloneSystem as ModulArtSystem;
			this.SystemProperty = new ModulArtSystemProperty(CurrentSystem);
		}

		public override Utils.Windows.Control Create() {
			var notebook = Factory.Current.CreateNotebook();
			notebook.AddPage(new Page("General", CreateGeneralPage()));
			return notebook;
		}

		/// <summary>
		/// Builds the editor for one module: three combo boxes and a Top checkbox, each bound
		/// through the given property object so that choices are written into that module's fields.
		/// </summary>
		protected Control CreateGeneralModulePage(ModulArtModuleProperty moduleProperty) {
			var gpbModule = new LabeledControlCollection();
			var groupBoxModule = Factory.Current.CreateGroupBox("ModulArt Module");
			var flowModulePropertyLayout = Factory.Current.CreateFlowLayout(Utils.Windows.FlowLayout.DirectionEnum.Vertical);

			gpbModule.Add(LabeledControlFactory.CreateLabledComboBox("Width", moduleProperty.Width, false));
			gpbModule.Add(LabeledControlFactory.CreateLabledComboBox("Mesh Quantity", moduleProperty.MeshCount, false));
			gpbModule.Add(LabeledControlFactory.CreateLabledComboBox("Hooks Quantity", moduleProperty.HooksCount, false));
			var Top = Factory.Current.CreateCheckBox("Top", moduleProperty.Top);
			// The checkbox carries its own caption, so no separate label is given for its row.
			gpbModule.Add(null, Top);

			flowModulePropertyLayout.Add(gpbModule.CreateTable());
			groupBoxModule.Add(flowModulePropertyLayout);
			return groupBoxModule;
		}

		/// <summary>
		/// Lays out a left column with the module grid and the +/- buttons above a right column
		/// (moduleLayout) that shows the editor for the selected module. Starter and adders stay in
		/// sync between CurrentSystem and the grid.
		/// </summary>
		protected Control CreateGeneralModulesPage() {
			var layout = Factory.Current.CreateFlowLayout(Utils.Windows.FlowLayout.DirectionEnum.Horizontal);
			var layoutNavigation = Factory.Current.CreateFlowLayout(Utils.Windows.FlowLayout.DirectionEnum.Vertical);
			var layoutButtons = Factory.Current.CreateFlowLayout(Utils.Windows.FlowLayout.DirectionEnum.Horizontal);
			var btnUp = Factory.Current.CreateButton("+");
			layoutButtons.Add(btnUp);
			var btnDown = Factory.Current.CreateButton("-");
			layoutButtons.Add(btnDown);
			var gridControl = Factory.Current.CreateGridControl();
			layoutNavigation.Add(gridControl);
			layoutNavigation.Add(layoutButtons);
			layout.Add(layoutNavigation);

			var moduleLayout = Factory.Current.CreateFlowLayout(Utils.Windows.FlowLayout.DirectionEnum.Vertical);
			layout.Add(moduleLayout);

			gridControl.Add(CurrentSystem.Starter, Foundation.Globalization.GetText("Starter"));
			foreach (ModulArtModule ModulArtModule in CurrentSystem.Adders)
				gridControl.Add(ModulArtModule, Foundation.Globalization.GetText("Adder"));
			// The SelectionChanged handler is attached further down, so this selection cannot
			// trigger it, and the starter's editor is added explicitly on the next line.
			gridControl.SelectedItem = CurrentSystem.Starter;
			moduleLayout.Add(CreateGeneralModulePage(new ModulArtModuleProperty(CurrentSystem.Starter)));
			// Appends a default module to both the system's Adders and the grid, then selects it
			// so it can be edited.
			btnUp.Clicked += a => {
				ModulArtModule ModulArtModule = new ModulArtModule();
				CurrentSystem.Adders.Add(ModulArtModule);
				gridControl.Add(ModulArtModule, "Adder");
				gridControl.SelectedItem = ModulArtModule;
			};
			btnDown.Clicked += a => {
				ModulArtModule ModulArtModule = gridControl.SelectedItem as ModulArtModule;
				// The starter is never removed. After an adder is deleted, the editor is cleared
				// and the selection falls back to the starter.
				if (ModulArtModule != CurrentSystem.Starter) {
					CurrentSystem.Adders.Remove(ModulArtModule);
					gridControl.Remove(ModulArtModule);
					moduleLayout.Clear();
					gridControl.SelectedItem = CurrentSystem.Starter;
				}
			};
			// Each selection change discards the old editor and builds a fresh property wrapper
			// for the new module. A null selection leaves the panel empty.
			gridControl.SelectionChanged += ListView => {
				ModulArtModule modulArtModule = gridControl.SelectedItem as ModulArtModule;
				moduleLayout.Clear();
				if (modulArtModule != null)
					moduleLayout.Add(CreateGeneralModulePage(new ModulArtModuleProperty(modulArtModule)));
			};
			return layout;
		}

		/// <summary>
		/// The General page stacks the system combo boxes and the guidance checkbox above the
		/// module editor.
		/// </summary>
		protected Control CreateGeneralPage() {
			var gpbStandard = new LabeledControlCollection();
			var flowLayoutMain = Factory.Current.CreateFlowLayout(Utils.Windows.FlowLayout.DirectionEnum.Vertical);
			gpbStandard.Add(LabeledControlFactory.CreateLabledComboBox("Height", SystemProperty.Height, false));
			gpbStandard.Add(LabeledControlFactory.CreateLabledComboBox("Depth", SystemProperty.Depth, false));
			gpbStandard.Add(LabeledControlFactory.CreateLabledComboBox("Left Side Panel", SystemProperty.LeftSidePanel));
			gpbStandard.Add(LabeledControlFactory.CreateLabledComboBox("Right Side Panel", SystemProperty.RightSidePanel));
			// The checkbox takes the label column, and an empty control fills the value column.
			gpbStandard.Add(Factory.Current.CreateCheckBox("ModulArt™ Guidance System", SystemProperty.GuidanceSystem), Factory.Current.CreateControl());
			flowLayoutMain.Add(gpbStandard.CreateTable());
			flowLayoutMain.Add(CreateGeneralModulesPage());
			return flowLayoutMain;
		}
	}
}
