/*
 * Builds the color options page: a table of image choosers bound to the system's color properties,
 * followed by a wood panel group. The choosers write straight into the GenericSystemProperty
 * values, so the page holds no state of its own. The handle and electrical rows depend on the
 * current system, and the wood group's visibility depends on the caller and the client options.
 */
using Tortatia.MoClient;
using Tortatia.MoSystems.Electrical;
namespace Tortatia.Products.Shared
{
	/// <summary>
	///     Generic base color page used by many productes systems for colouring purposes
	/// </summary>
	public class BaseColorPage
	{
		#region Creation

		/// <summary>
		///     Creates the Color page
		/// </summary>
		public static Utils.Windows.Control Create(GenericSystemProperty systemProperty)
		{
			// This overload always shows the wood panel group.
			return Create(systemProperty, true);
		}

		public static Utils.Windows.Control Create(GenericSystemProperty systemProperty, bool hasWood)
		{
			Utils.Windows.FlowLayout mainLayout = Utils.Windows.Factory.Current.CreateFlowLayout(Utils.Windows.FlowLayout.DirectionEnum.Vertical);
			Utils.Windows.LabeledControlCollection colors = new Utils.Windows.LabeledControlCollection();
			colors.Add(Utils.Windows.LabeledControlFactory.CreateLabledImageChooser("Carriage Color", systemProperty.CarriageColor));

			colors.Add(Utils.Windows.LabeledControlFactory.CreateLabledImageChooser("Shelving Color", systemProperty.SystemColor));
			colors.Add(Utils.Windows.LabeledControlFactory.CreateLabledImageChooser("Panel Color", systemProperty.PanelColor));

			// Handle color is offered only for systems without electrical options that are not
			// fixed on the floor. Electrical systems get an Electrical Color row instead, so at
			// most one of the two rows appears.
			if (!ElectricalOptionsCommand.HasElectricalOptions(systemProperty.CurrentSystem) && !systemProperty.CurrentSystem.IsFixedOnFloor())
			{
				//Needed to know to disable handle color if remote control is present
				colors.Add(Utils.Windows.LabeledControlFactory.CreateLabledImageChooser("Handle Color", systemProperty.HandleOption.ColorProperty));
			}

			if (ElectricalOptionsCommand.HasElectricalOptions(systemProperty.CurrentSystem))
			{
				colors.Add(Utils.Windows.LabeledControlFactory.CreateLabledImageChooser("Electrical Color", systemProperty.ElectricalColor));
			}

			mainLayout.Add(colors.CreateTable());

			Utils.Windows.GroupBox wood = Utils.Windows.Factory.Current.CreateGroupBox("Wood Panels");
			// The wood group is added to the layout even when hidden.
			wood.Visible = hasWood;

			// This client option overrides hasWood, hiding and disabling the group.
			if (MoClientAccess.NoWoodPanelsAndTopsOption)
			{
				wood.Enabled = false;
				wood.Visible = false;
			}

			// A fresh collection, so the wood rows go into their own table inside the group.
			colors = new Utils.Windows.LabeledControlCollection();

			if (MoClientAccess.NoWoodShowUIWarning)
			{
				colors.Add(null, Utils.Windows.Factory.Current.CreateNote(global::MoDraw.Core.MoDrawMessages.WoodNotProvidedUI));
			}
			colors.Add(Utils.Windows.LabeledControlFactory.CreateLabledComboBox("Panel Finish", systemProperty.PanelFinish));
			colors.Add(Utils.Windows.LabeledControlFactory.CreateLabledImageChooser("Wood Color", systemProperty.WoodColor));
			colors.Add(null, Utils.Windows.Factory.Current.CreateCheckBox("Front", systemProperty.WoodFront));
			colors.Add(null, Utils.Windows.Factory.Current.CreateCheckBox("Rear", systemProperty.WoodRear));
			colors.Add(null, Utils.Windows.Factory.Current.CreateCheckBox("Side", systemProperty.WoodSide));
			wood.Add(colors.CreateTable());

			mainLayout.Add(wood);
			return mainLayout;
		}

		#endregion
	}
}
