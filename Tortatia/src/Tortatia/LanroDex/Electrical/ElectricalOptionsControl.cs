/*
 * Builds the electrical options panel for one system. The constructor stores the system and option
 * properties, brings the security level up to date, and then builds a two-page notebook. Each
 * checkbox, combo box and image chooser is created with its matching option property. Once both
 * pages exist, UpdateControls fills the safety label and sets enabled states; after that, choice
 * lists are loaded and change handlers are attached. From then on, edits to carriage sections, LED
 * guard, infrared, master control or security level rerun UpdateControls, while shelving edits
 * reload only the security level choices. Callers only ever receive the notebook, through Create.
 */
using Tortatia.Products.Shared;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.MoSystems.Electrical
{
    /// <summary>
    /// Builds the electrical options panel as a notebook with General and Extra pages, bound to the
    /// option properties.
    /// </summary>
    public class ElectricalOptionsControl
    {
        /// <summary>
        /// Fixed at construction. Comparing it with SafeAisle decides which optional controls go
        /// into the layouts, and it is also passed to UpdateProperties on every refresh.
        /// </summary>
        readonly ElectricalOptionsEx.SystemEnum ElectricalSystem;
        /// <summary>
        /// Option values the controls are created from. Its choice lists are set in
        /// InitializeChoices and UpdateControls, and its Changed events drive the refreshes.
        /// </summary>
        readonly ElectricalOptionsProperty OptionsProperty;
        /// <summary>
        /// System data read for the security level choices, the ratchet need and the bumper
        /// choices. Its carriage section and shelving events are subscribed in InitializeEvents.
        /// </summary>
        readonly BaseSystemProperty SystemProperty;

        /// <summary>
        /// UpdateControls reads safetyLabel, ratchetCheckBox and hingedPanelCheckBox from these
        /// fields after construction, so those fields must be set before it first runs.
        /// </summary>
        CheckBox alarminterfaceCheckBox;
        GroupBox auxiliaryPowerGroupBox;
        FlowLayout auxiliaryPowerLayout;
        GroupBox controltypeGroupBox;
        LabeledControlCollection controltypeLabelCollection;
        CheckBox epulseMobileCheckBox;
        CustomLabeledControl epulseLicenseCountComboBox;
        FlowLayout extraLayout;
        CheckBox floorlockingpinCheckBox;
        FlowLayout generalLayout;
        CheckBox hingedPanelCheckBox;
        /// <summary>
        /// Root notebook returned by Create; UpdateControls calls Update on it at the end of each
        /// refresh.
        /// </summary>
        Notebook mainLayout;
        CustomLabeledControl masterLabelControl;
        CheckBox mechanicallockingCheckBox;
        GroupBox miscellaneousGroupBox;
        FlowLayout miscellaneousLayout;
        CheckBox overheadlightCheckBox;
        CheckBox loomWireRacewayCheckBox;
        GroupBox powerGroupBox;
        FlowLayout powerLayout;
        CustomLabeledControl powerposLabelControl;
        GroupBox powertransGroupBox;
        FlowLayout powertransLayout;
        CheckBox ratchetCheckBox;
        GroupBox safetyGroupBox;
        Label safetyLabel;
        FlowLayout safetyLayout;
        CustomLabeledControl safetyLevelLabelControl;
        CustomLabeledControl scissorarmLabelControl;
        CustomLabeledControl secondaryLabelControl;
        GroupBox epulseGroupBox;
        FlowLayout epulseLayout;
        GroupBox securityGroupBox;
        FlowLayout securityLayout;
        CheckBox upsCheckBox;

        /// <summary>
        /// The three fields are set first, because Initialize and every method it calls read them.
        /// </summary>
        public ElectricalOptionsControl(BaseSystemProperty systemProperty, ElectricalOptionsProperty optionsProperty, ElectricalOptionsEx.SystemEnum electricalSystem)
        {
            SystemProperty = systemProperty;
            OptionsProperty = optionsProperty;
            ElectricalSystem = electricalSystem;
            // The security level is brought up to date before the controls are built, so the
            // safety label starts from the current value.
            ElectricalSystemCommand.UpdateSecurityLevel(OptionsProperty);
            Initialize();
        }

        /// <summary>
        /// Each call builds a fresh instance and subscribes a new set of handlers to the given
        /// properties, so two calls on the same properties give two independent panels, both
        /// reacting to changes.
        /// </summary>
        public static Control Create(BaseSystemProperty systemProperty, ElectricalOptionsProperty optionsProperty, ElectricalOptionsEx.SystemEnum electricalSystem)
        {
            // Only the notebook is returned; the instance lives on through the change handlers set
            // up in InitializeEvents.
            return new ElectricalOptionsControl(systemProperty, optionsProperty, electricalSystem).mainLayout;
        }

        void Initialize()
        {
            mainLayout = Factory.Current.CreateNotebook();
            InitializeGeneralLayout();
            InitializeExtraLayout();
            // Pages appear in the order they are added: General first, then Extra.
            mainLayout.AddPage(new Page("General", generalLayout));
            mainLayout.AddPage(new Page("Extra", extraLayout));
            // UpdateControls needs safetyLabel, ratchetCheckBox, hingedPanelCheckBox and
            // mainLayout, so it runs only after both layouts exist; choices and events come after
            // it.
            UpdateControls();
            // InitializeChoices sets the secondary control list again, although UpdateControls has
            // just set it.
            InitializeChoices();
            // Handlers are attached last, so property changes made by UpdateControls and
            // InitializeChoices during construction do not re-enter UpdateControls through these
            // subscriptions.
            InitializeEvents();
        }

        void InitializeGeneralLayout()
        {
            // The General page is two vertical columns side by side: power, control type and
            // safety on the left; power transmission and ePulse on the right.
            generalLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.HORIZONTAL);
            FlowLayout leftColumn = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            FlowLayout rightColumn = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            // Each of these calls assigns its group box field, which must happen before the
            // columns below add those boxes.
            InitializePower();
            InitializeControlType();
            InitializeSafety();
            InitializeEPulse();
            InitializePowerTransmission();
            leftColumn.Add(powerGroupBox);
            leftColumn.Add(controltypeGroupBox);
            leftColumn.Add(safetyGroupBox);
            // Power transmission, meaning the scissor arm, is shown only for GROUND systems.
            if (ElectricalSystem == ElectricalOptionsEx.SystemEnum.SafeAisle)
            {
                rightColumn.Add(powertransGroupBox);
            }
            // The ePulse box is added for every system, so on systems other than SafeAisle it is
            // the only box in the right column.
            rightColumn.Add(epulseGroupBox);
            generalLayout.Add(leftColumn);
            generalLayout.Add(rightColumn);
        }

        void InitializeExtraLayout()
        {
            // The Extra page stacks the auxiliary power, security and miscellaneous boxes
            // vertically, in that order.
            extraLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            InitializeAuxiliaryPower();
            InitializeSecurity();
            InitializeMiscellaneousOptions();
            extraLayout.Add(auxiliaryPowerGroupBox);
            extraLayout.Add(securityGroupBox);
            extraLayout.Add(miscellaneousGroupBox);
        }

        void InitializeMiscellaneousOptions()
        {
            miscellaneousGroupBox = Factory.Current.CreateGroupBox("Miscellaneous Options");
            miscellaneousLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            miscellaneousGroupBox.Add(miscellaneousLayout);
            // Both miscellaneous checkboxes are added for every system kind.
            overheadlightCheckBox = Factory.Current.CreateCheckBox("Overhead Light Fixtures", OptionsProperty.OverHeadLight);
            miscellaneousLayout.Add(overheadlightCheckBox);
            loomWireRacewayCheckBox = Factory.Current.CreateCheckBox("Loom Wire Raceway", OptionsProperty.LoomWireRaceway);
            miscellaneousLayout.Add(loomWireRacewayCheckBox);
        }

        void InitializeSecurity()
        {
            securityGroupBox = Factory.Current.CreateGroupBox("Security");
            securityLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            floorlockingpinCheckBox = Factory.Current.CreateCheckBox("Floor Locking Pin", OptionsProperty.FloorLockingPin);
            mechanicallockingCheckBox = Factory.Current.CreateCheckBox("Mechanical Floor Locking Device", OptionsProperty.MechanicalFloorLockingDevice);
            alarminterfaceCheckBox = Factory.Current.CreateCheckBox("Alarm Interface", OptionsProperty.AlarmInterface);
            // GROUND systems show the floor locking pin, others the mechanical floor locking
            // device; the other checkbox is still created but never added.
            securityLayout.Add(ElectricalSystem == ElectricalOptionsEx.SystemEnum.SafeAisle ? floorlockingpinCheckBox : mechanicallockingCheckBox);
            securityLayout.Add(alarminterfaceCheckBox);
            securityGroupBox.Add(securityLayout);
        }

        void InitializeAuxiliaryPower()
        {
            auxiliaryPowerGroupBox = Factory.Current.CreateGroupBox("Auxiliary Power");
            auxiliaryPowerLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            // The ratchet checkbox is always created, even when it is not added, because
            // UpdateControls sets its Enabled state for every system.
            ratchetCheckBox = Factory.Current.CreateCheckBox("Ratchet", OptionsProperty.Ratchet);
            upsCheckBox = Factory.Current.CreateCheckBox("UPS", OptionsProperty.UPS);
            // The ratchet applies only to GROUND systems, while UPS is offered for every system.
            if (ElectricalSystem == ElectricalOptionsEx.SystemEnum.SafeAisle)
            {
                auxiliaryPowerLayout.Add(ratchetCheckBox);
            }
            auxiliaryPowerLayout.Add(upsCheckBox);
            auxiliaryPowerGroupBox.Add(auxiliaryPowerLayout);
        }

        void InitializePowerTransmission()
        {
            powertransGroupBox = Factory.Current.CreateGroupBox("Power Transmission");
            powertransLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            // The choice list for this combo box is set later, in InitializeChoices, from
            // GetScissorArmChoices.
            scissorarmLabelControl = LabeledControlFactory.CreateLabledComboBox("Scissor Arm", OptionsProperty.ScissorArm);
            powertransLayout.Add(scissorarmLabelControl.CreateLayout());
            powertransGroupBox.Add(powertransLayout);
        }

        void InitializeSafety()
        {
            safetyGroupBox = Factory.Current.CreateGroupBox("Safety");
            safetyLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            // Its choices depend on the current system and are reloaded whenever shelving changes.
            safetyLevelLabelControl = LabeledControlFactory.CreateLabledComboBox("Security Level", OptionsProperty.SecurityLevel);
            // The label starts empty and is filled by UpdateControls from the security level.
            safetyLabel = Factory.Current.CreateLabel("");
            safetyLabel.BackColor = Colors.LightGreen;
            safetyLayout.Add(safetyLevelLabelControl.CreateLayout());
            safetyLayout.Add(safetyLabel);
            safetyGroupBox.Add(safetyLayout);
        }

        void InitializeEPulse()
        {
            epulseGroupBox = Factory.Current.CreateGroupBox("ePulse™ Smart Box");
            epulseLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            epulseMobileCheckBox = Factory.Current.CreateCheckBox("ePulse™ Mobile App (Android / Apple)", OptionsProperty.EPulseMobile);
            // Its choices are the integer range set in InitializeChoices.
            epulseLicenseCountComboBox = LabeledControlFactory.CreateLabledComboBox("ePulse™ PC software - Windows 7 and higher", OptionsProperty.EPulseLicenseCount);
            // An empty label sits between the license picker and the note below it, as spacing.
            Label label1 = Factory.Current.CreateLabel("");
            Label label2 = Factory.Current.CreateLabel("Refer to TDS M01.158.125 for more details");
            label2.BackColor = Colors.Beige;
            epulseLayout.Add(epulseMobileCheckBox);
            epulseLayout.Add(epulseLicenseCountComboBox.CreateLayout());
            epulseLayout.Add(label1);
            epulseLayout.Add(label2);
            epulseGroupBox.Add(epulseLayout);
        }

        void InitializeControlType()
        {
            controltypeGroupBox = Factory.Current.CreateGroupBox("Control Type");
            // Unlike the other groups, control type collects its labeled controls in a
            // LabeledControlCollection and adds them to the box through CreateTable.
            controltypeLabelCollection = new LabeledControlCollection();
            masterLabelControl = LabeledControlFactory.CreateLabledImageChooser("Master Control", OptionsProperty.MasterControl);
            secondaryLabelControl = LabeledControlFactory.CreateLabledImageChooser("Secondary Control", OptionsProperty.SecondaryControl);
            // Kept in a field so that UpdateControls can set its Enabled state.
            hingedPanelCheckBox = Factory.Current.CreateCheckBox("Hinged Panel", OptionsProperty.HingedPanel);
            controltypeLabelCollection.Add(masterLabelControl);
            controltypeLabelCollection.Add(secondaryLabelControl);
            controltypeLabelCollection.Add(hingedPanelCheckBox);
            controltypeGroupBox.Add(controltypeLabelCollection.CreateTable());
        }

        void InitializePower()
        {
            powerGroupBox = Factory.Current.CreateGroupBox("Power");
            powerLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.VERTICAL);
            powerposLabelControl = LabeledControlFactory.CreateLabledComboBox("Power Outlet Location", OptionsProperty.PowerPos);
            // Here the layout is attached to the group box before its child is added.
            powerGroupBox.Add(powerLayout);
            powerLayout.Add(powerposLabelControl.CreateLayout());
        }

        void InitializeChoices()
        {
            InitializeSecurityLevelChoices();
            OptionsProperty.PowerPos.SetChoices(ElectricalOptionsCommand.GetPowerPosChoices());
            // Master choices are computed from the master's current value with isMaster true; the
            // same call with isMaster false gives the secondary list.
            OptionsProperty.MasterControl.SetChoices(ElectricalOptionsCommand.GetControlChoices(OptionsProperty.MasterControl.Value, isMaster: true));
            // Secondary control choices depend on the master control value, so they are set again
            // in UpdateControls whenever the master changes.
            OptionsProperty.SecondaryControl.SetChoices(ElectricalOptionsCommand.GetControlChoices(OptionsProperty.MasterControl.Value, isMaster: false));
            // Infrared choices depend on the LED guard value and are set only here, not refreshed
            // when LED guard changes.
            OptionsProperty.InfraRed.SetChoices(ElectricalOptionsCommand.GetInfraRedChoices(OptionsProperty.LEDGuard.Value));
            OptionsProperty.ScissorArm.SetChoices(ElectricalOptionsCommand.GetScissorArmChoices());
            // The license count can be picked from the range 0 to 10.
            OptionsProperty.EPulseLicenseCount.SetChoices(DataFactory.RangeInteger(0, 10));
        }

        void InitializeSecurityLevelChoices()
        {
            // The choices come from SystemProperty.CurrentSystem, so this runs at startup and
            // again from the shelving handler.
            OptionsProperty.SecurityLevel.SetChoices(ElectricalOptionsCommand.GetSecurityLevelChoices(SystemProperty.CurrentSystem));
        }

        /// <summary>
        /// The handlers are anonymous delegates with no stored reference, so nothing in this class
        /// unsubscribes them.
        /// </summary>
        void InitializeEvents()
        {
            // Any change to carriage section counts or lengths can change ratchet need and the
            // derived properties, so every one triggers UpdateControls.
            SystemProperty.CarriageLength.NbSec1.Changed += delegate
            {
                UpdateControls();
            };
            SystemProperty.CarriageLength.NbSec2.Changed += delegate
            {
                UpdateControls();
            };
            SystemProperty.CarriageLength.NbSec3.Changed += delegate
            {
                UpdateControls();
            };
            SystemProperty.CarriageLength.Sec1.Changed += delegate
            {
                UpdateControls();
            };
            SystemProperty.CarriageLength.Sec2.Changed += delegate
            {
                UpdateControls();
            };
            SystemProperty.CarriageLength.Sec3.Changed += delegate
            {
                UpdateControls();
            };
            // Shelving changes refresh only the security level choices, not the whole panel.
            SystemProperty.Shelving.Changed += delegate
            {
                InitializeSecurityLevelChoices();
            };
            OptionsProperty.LEDGuard.Changed += delegate
            {
                UpdateControls();
            };
            OptionsProperty.InfraRed.Changed += delegate
            {
                UpdateControls();
            };
            OptionsProperty.MasterControl.Changed += delegate
            {
                // A master control change matters because UpdateControls rebuilds the secondary
                // control choices from the new master value.
                UpdateControls();
            };
            OptionsProperty.SecurityLevel.Changed += delegate
            {
                // A security level change is what updates the safety label text.
                UpdateControls();
            };
        }

        /// <summary>
        /// Runs once from Initialize and then from each change handler. It writes the safety label,
        /// the ratchet and hinged panel Enabled states, the derived properties, and the bumper and
        /// secondary choice lists, then updates the notebook.
        /// </summary>
        void UpdateControls()
        {
            // A security level outside these three cases leaves the earlier label text in place.
            switch (OptionsProperty.SecurityLevel.Value)
            {
                // Basic and Intermediate differ only in the sweep count; the Intermediate and
                // Advanced texts end with a trailing space.
                case ElectricalOptionsEx.SecurityLevelEnum.Basic:
                    safetyLabel.Text = "1 Floor-Level Safety Sweep per Aisle\nPeople Counter";
                    break;
                case ElectricalOptionsEx.SecurityLevelEnum.Intermediate:
                    safetyLabel.Text = "2 Floor-Level Safety Sweep per Aisle\nPeople Counter ";
                    break;
                case ElectricalOptionsEx.SecurityLevelEnum.Advanced:
                    safetyLabel.Text = "LED Guard\nPeople Counter ";
                    break;
            }
            // When the system needs a ratchet the checkbox is disabled so the user cannot change
            // it.
            ratchetCheckBox.Enabled = !ElectricalOptionsCommand.IsRatchetNeeded(SystemProperty.CurrentSystem);
            // Properties are updated before the bumper and secondary choices are rebuilt, since
            // those choices read the updated values.
            ElectricalOptionsCommand.UpdateProperties(ElectricalSystem, SystemProperty, OptionsProperty);
            // This also changes SystemProperty, so a refresh of this panel reaches beyond the
            // option set.
            SystemProperty.InitializeBumpersChoices();
            OptionsProperty.SecondaryControl.SetChoices(ElectricalOptionsCommand.GetControlChoices(OptionsProperty.MasterControl.Value, isMaster: false));
            // The hinged panel checkbox is enabled on every update, whatever the other options.
            hingedPanelCheckBox.Enabled = true;
            // Update is called on the notebook last, after every control and choice list has been
            // changed.
            mainLayout.Update();
        }
    }
}
