/*
 * Builds the shelving options page, with group boxes for frames, panels, full back panels and
 * gussets, each control bound to a GenericSystemProperty value. The constructor builds the
 * controls first and then hooks property change events, since the handlers use those controls.
 * ShowHide shows or hides whole groups from the options the current shelving reports; it runs once
 * at build time and again on each shelving change. Create hands back only the layout, and the page
 * object stays reachable through the event handlers it registered.
 */
using Tortatia.MoSystems.Galrotor;
using Tortatia.MoSystems.UpFront;
using Utils.Data;
using Utils.Windows;
using MoDraw.Core;
namespace Tortatia.Products.Shared
{
	/// <summary>
	///     Option Shelving Page that can be shared by many systems
	/// </summary>
	public class BaseOptionShelvingPage
	{
		#region Control Initialization

		public Utils.Windows.CheckBox frontPanelCheckBox;
		public Utils.Windows.Control gussetControl;
		public GenericSystemProperty SystemProperty;
		public Utils.Windows.CustomLabeledControl topCustomLabel;
		public Utils.Windows.CheckBox weldedFrameCheckBox;
		/// <summary>
		/// The optional panel type controls are placed beside the front and end panel check boxes;
		/// null leaves the check box on its own.
		/// </summary>
		public BaseOptionShelvingPage(
			GenericSystemProperty systemProperty,
			Utils.Windows.Control frontPanelType = null,
			Utils.Windows.Control rearPanelType = null)
		{
			SystemProperty = systemProperty;
			FrontPanelType = frontPanelType;
			RearPanelType = rearPanelType;
			// Must run before InitializeRules, whose handler reads closingPartitionComboBox.
			InitializeControl();
			InitializeRules();
		}

		#endregion

		#region Initialization

		public static Utils.Windows.Control Create(GenericSystemProperty systemProperty,
			Utils.Windows.Control frontPanelType = null,
			Utils.Windows.Control rearPanelType = null)
		{
			// Callers get only the layout, not the page object.
			return new BaseOptionShelvingPage(systemProperty, frontPanelType, rearPanelType).mainLayout;
		}

		#region Attributes
		/// <summary>
		/// All of these are assigned in InitializeControl, so they are null until the constructor
		/// has run it.
		/// </summary>
		public CheckBox closedBackCheckBox;
		public CheckBox closingPartitionCheckBox;
		public ComboBox<ClosingPartitionOption.ClosingPartitionEnum> closingPartitionComboBox;
		public CheckBox disableClosingPartitionSeismicZoneCheckBox;
		public FlowLayout closingPartitionLayout;
		public GroupBox frameGroupBox;
		public FlowLayout frameLayout;
		public GroupBox fullBackGroupBox;
		public FlowLayout fullBackLayout;
		public FlowLayout mainLayout;
		public GroupBox panelGroupBox;
		public FlowLayout panelLayout;
		#endregion

		/// <summary>
		/// Set by the constructor before InitializeControl reads them.
		/// </summary>
		private readonly Control FrontPanelType;
		private readonly Control RearPanelType;

		private void InitializeControl()
		{
			mainLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Horizontal);

			frameGroupBox = Factory.Current.CreateGroupBox("Frames");
			frameLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);

			weldedFrameCheckBox = Factory.Current.CreateCheckBox("Welded Frames", SystemProperty.WeldedFrames);
			closedBackCheckBox = Factory.Current.CreateCheckBox("Closed Back", SystemProperty.ClosedBack);
			topCustomLabel = LabeledControlFactory.CreateLabledComboBox("Canopy Top", SystemProperty.CanopyTopType);

			if (MoClient.MoClientAccess.NoWoodShowUIWarning)
			{
				frameLayout.Add(Factory.Current.CreateNote(MoDrawMessages.WoodNotProvidedUI));
			}

			frameLayout.Add(topCustomLabel.CreateLayout());
			frameLayout.Add(weldedFrameCheckBox);
			frameLayout.Add(closedBackCheckBox);

			closingPartitionCheckBox = Factory.Current.CreateCheckBox("Closing Partition",
				SystemProperty.ClosingPartitionExists);
			closingPartitionComboBox =
				Factory.Current.CreateComboBox(SystemProperty.ClosingPartitionKind);
			disableClosingPartitionSeismicZoneCheckBox = Factory.Current.CreateCheckBox("Do not impose closing partition based on seismic zone",
				SystemProperty.DisableClosingPartitionSeismicZone);
			// Sets the initial visibility; the handler in InitializeRules updates it whenever
			// ClosingPartitionExists changes.
			closingPartitionComboBox.Visible = closingPartitionCheckBox.Value.Value;

			closingPartitionLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
			closingPartitionLayout.Add(closingPartitionCheckBox);
			closingPartitionLayout.Add(closingPartitionComboBox);
			closingPartitionLayout.Add(disableClosingPartitionSeismicZoneCheckBox);

			frameLayout.Add(closingPartitionLayout);
			frameGroupBox.Add(frameLayout);

			mainLayout.Add(frameGroupBox);

			panelGroupBox = Factory.Current.CreateGroupBox("Panels");
			panelLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);

			// The old panels choice is offered only when the client check IsTortatia passes.
			if (MoClient.MoClientAccess.IsTortatia())
			{
				panelLayout.Add(
					Factory.Current.CreateCheckBox("Use Old Panels", SystemProperty.HasOldPanel));
			}

			frontPanelCheckBox = Factory.Current.CreateCheckBox("Front Panels", SystemProperty.FrontPanels);
			// Front panels can be chosen only on systems fixed on the floor; elsewhere the check
			// box stays visible but disabled.
			frontPanelCheckBox.Enabled = SystemProperty.CurrentSystem.IsFixedOnFloor();
			panelLayout.Add(
				WithPanelType(frontPanelCheckBox, FrontPanelType)
			);
			// End panels are paired with the rear panel type control.
			panelLayout.Add(WithPanelType(Factory.Current.CreateCheckBox("End Panels", SystemProperty.EndPanels), RearPanelType));
			panelLayout.Add(Factory.Current.CreateCheckBox("Card Holders", SystemProperty.CardHolders));
			panelLayout.Add(UpFrontOptionsControl.Create(SystemProperty.UpFrontOptions));
			panelGroupBox.Add(panelLayout);

			mainLayout.Add(panelGroupBox);

			fullBackGroupBox = Factory.Current.CreateGroupBox("Full Back Panels");
			fullBackLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
			fullBackLayout.Add(
				Factory.Current.CreateCheckBox("Single Face Fixed", SystemProperty.SingleFaceFixed)
			);
			fullBackLayout.Add(
				Factory.Current.CreateCheckBox("Single Face Mobile", SystemProperty.SingleFaceMobile)
			);
			fullBackLayout.Add(
				Factory.Current.CreateCheckBox("Double Face Fixed", SystemProperty.DoubleFaceFixed)
			);
			fullBackLayout.Add(
				Factory.Current.CreateCheckBox("Double Face Mobile", SystemProperty.DoubleFaceMobile)
			);
			fullBackGroupBox.Add(fullBackLayout);
			mainLayout.Add(fullBackGroupBox);

			gussetControl = GussetOptionControl.Create(SystemProperty.GussetOption);
			mainLayout.Add(gussetControl);

			// Runs after every control it touches, including gussetControl, has been created.
			ShowHide();
		}

		/// <summary>
		/// Returns the check box as is when no panel type control is given, and otherwise a
		/// horizontal row holding both.
		/// </summary>
		private static Control WithPanelType(Control checkBox, Control panelType)
		{
			if (panelType == null)
			{
				return checkBox;
			}

			FlowLayout outterLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Horizontal);
			outterLayout.Add(checkBox);
			outterLayout.Add(panelType);
			return outterLayout;
		}
		#endregion

		#region Events

		/// <summary>
		///     Event initialization
		/// </summary>
		private void InitializeRules()
		{
			// Any change to the shelving choice reapplies the option visibility.
			SystemProperty.Shelving.Changed += delegate { ShowHide(); };

			// Keeps the kind combo box visible only while the closing partition check box is
			// ticked.
			SystemProperty.ClosingPartitionExists.Changed += delegate
			{
				closingPartitionComboBox.Visible = closingPartitionCheckBox.Value.Value;
			};
		}

		#endregion

		#region Utility

		/// <summary>
		///     Show or hide controls depending on current shelving option
		/// </summary>
		private void ShowHide()
		{
			// Each group is shown only when the shelving has the named option. Hiding
			// closingPartitionLayout also hides the seismic zone check box, and hiding
			// panelGroupBox hides every panel check box, including front panels.
			AbstractShelving shelving = SystemProperty.CurrentSystem.Shelving();
			topCustomLabel.Visible = shelving.HasOption("TopShelf");
			weldedFrameCheckBox.Visible = shelving.HasOption("WeldedFrames");
			panelGroupBox.Visible = shelving.HasOption("Panels");
			closingPartitionLayout.Visible = shelving.HasOption("ClosingPartitions");
			closedBackCheckBox.Visible = shelving.HasOption("ClosedBack");
			gussetControl.Visible = shelving.HasOption("Gusset");
			fullBackGroupBox.Visible =
				shelving.HasOption("FullBackPanels");
		}

		#endregion
	}
}
