/*
 * Builds the general-options page for a CarriageProperty as a horizontal layout with two vertical
 * columns. The first column holds default options: double face, mobile, tandem, fixed on floor,
 * bumpers and the mechanical safety brake. The second holds panel options and a lock-key group.
 * Each control is created from the matching property of the CarriageProperty passed to Create.
 * ShowHide sets visibility, enabled state and some forced values from LockKey, Mobile and the
 * system's options. It runs once during Create and again on every LockKey or Mobile change.
 */
using System;
using Math = System.Math;
using Tortatia.MoClient;
using Tortatia.MoSystems.Electrical;
using Tortatia.MoSystems.Telletra;
using Utils.Data;
using Utils.Windows;
using Label = Utils.Windows.Label;
using CheckBox = Utils.Windows.CheckBox;
using GroupBox = Utils.Windows.GroupBox;
namespace Tortatia.Products.Shared
{
    public class CarriageGeneralPage
    {
        private readonly CarriageProperty _carriageProperty;
        private Control _closedBackControl;
        private FlowLayout _defaultLayout;
        private CheckBox _differentKeyCheckBox;
        private Control _handleOptionControl;
        private FlowLayout _layout;
        private CheckBox _lockKeyCheckBox;
        private GroupBox _lockKeyGroupBox;
        private FlowLayout _mainLayout;
        private Control _mechanicalSafetyBrakeControl;
        private CheckBox _doubleFaceCheckBox;
        private CheckBox _mobileCheckBox;
        private CheckBox _fixedOnFloorCheckBox;
        private FlowLayout _panelLayout;
        private CheckBox _tandemCheckBox;
        /// <summary>
        /// Private, so pages are only built through the static Create.
        /// </summary>
        private CarriageGeneralPage(CarriageProperty carriageProperty)
        {
            _carriageProperty = carriageProperty;
        }
        /// <summary>
        /// Builds a new page and returns its root layout. The Changed handlers subscribed in Create
        /// keep the instance reachable after this returns.
        /// </summary>
        public static Control Create(CarriageProperty carriageProperty)
        {
            var instance = new CarriageGeneralPage(carriageProperty);
            return instance.Create();
        }
        private FlowLayout Create()
        {
            _mainLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Horizontal);
            // Default
            _defaultLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            _doubleFaceCheckBox = Factory.Current.CreateCheckBox("Double Face", _carriageProperty.DoubleFace);
            _defaultLayout.Add(_doubleFaceCheckBox);
            _mobileCheckBox = Factory.Current.CreateCheckBox("Mobile", _carriageProperty.Mobile);
            _defaultLayout.Add(_mobileCheckBox);
            _tandemCheckBox = Factory.Current.CreateCheckBox("Tandem", _carriageProperty.Tandem);
            _defaultLayout.Add(_tandemCheckBox);

            _fixedOnFloorCheckBox = Factory.Current.CreateCheckBox("Fixed On Floor", _carriageProperty.FixedOnFloor);
            _defaultLayout.Add(_fixedOnFloorCheckBox);

            _defaultLayout.Add(BumperControl.CreateCustom("Bumper Left", _carriageProperty.BumperLeft).CreateLayout());
            _defaultLayout.Add(
                BumperControl.CreateCustom("Bumper Right", _carriageProperty.BumperRight).CreateLayout());
            // The brake control is always built so its Visible flag can be set later. It is added
            // to the layout only when the system offers the option.
            _mechanicalSafetyBrakeControl =
                CustomOptionControlFactory.CreateCustomBoolean(
                    "Mechanical Safety Brake", _carriageProperty.MechanicalSafetyBrake).CreateLayout();
            if (TelletraSystem.HasMechanicalSafetyBrakeOption(_carriageProperty.Carriage.System))
            {
                _defaultLayout.Add(_mechanicalSafetyBrakeControl);
            }
            _mainLayout.Add(_defaultLayout);
            // Panels
            _panelLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            _panelLayout.Add(CustomOptionControlFactory.CreateCustomBoolean(
                "Full Back Panel", _carriageProperty.FullBack).CreateLayout());
            _closedBackControl = CustomOptionControlFactory.CreateCustomBoolean(
                "Close Back", _carriageProperty.CloseBack).CreateLayout();
            _panelLayout.Add(_closedBackControl);
            _panelLayout.Add(ClosingSideControl.Create(_carriageProperty.SFClosedSide).CreateLayout());

            _handleOptionControl = HandleOptionControl.Create(_carriageProperty.Carriage.System,
                _carriageProperty.HandleOption).CreateLayout();

            _panelLayout.Add(_handleOptionControl);
            // Lock Key
            _lockKeyGroupBox = Factory.Current.CreateGroupBox("Lock Key");
            _lockKeyCheckBox = Factory.Current.CreateCheckBox("Lock Key", _carriageProperty.LockKey);
            _differentKeyCheckBox = Factory.Current.CreateCheckBox("Seperate Lock Key", _carriageProperty.SeperateLockKey);
            _layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            _layout.Add(_lockKeyCheckBox);
            _layout.Add(_differentKeyCheckBox);
            // Must come after the lock-key controls exist, because ShowHide reads
            // _differentKeyCheckBox and _lockKeyGroupBox.
            ShowHide();
            // Every LockKey or Mobile change reruns the whole of ShowHide; the handlers are never
            // removed.
            _carriageProperty.LockKey.Changed += property => ShowHide();
            _carriageProperty.Mobile.Changed += property => ShowHide();

            _lockKeyGroupBox.Add(_layout);
            _panelLayout.Add(_lockKeyGroupBox);
            _mainLayout.Add(_panelLayout);
            // Set Visibility
            _mechanicalSafetyBrakeControl.Visible = TelletraSystem.HasMechanicalSafetyBrakeOption
                (_carriageProperty.Carriage.System);
            // The handle option shows only when the system's shelving has the Panels option, and
            // close back only with ClosedBack.
            _handleOptionControl.Visible = _carriageProperty.Carriage.System.Shelving().HasOption("Panels");
            _closedBackControl.Visible = _carriageProperty.Carriage.System.Shelving().HasOption("ClosedBack");
            return _mainLayout;
        }
        private void ShowHide()
        {
            var hasElectricalOptions = ElectricalOptionsCommand.HasElectricalOptions(_carriageProperty.Carriage.System);
            var hasLedGuard = LEDGuard.HasOption(_carriageProperty.Carriage.System);
            // The separate-key box shows only while lock key is on. The lock-key group shows only
            // for mobile carriages on systems without electrical options.
            _differentKeyCheckBox.Visible = _carriageProperty.LockKey.Value;
            _lockKeyGroupBox.Visible = _carriageProperty.Mobile.Value && !hasElectricalOptions;
            _tandemCheckBox.Visible = MoClientAccess.IsTortatia();
            if (_carriageProperty.Mobile.Value)
            {
                _tandemCheckBox.Enabled = true;
            }
            else
            {
                // A carriage that is not mobile cannot be tandem: the box is disabled and its
                // value cleared.
                _tandemCheckBox.Enabled = false;
                _tandemCheckBox.Value.Value = false;
            }
            // GreenRak shelving disables and clears double face. Any other shelving re-enables
            // both mobile and double face.
            if (_carriageProperty.Carriage.ShelvingId == "GreenRak")
            {
                _doubleFaceCheckBox.Value.Enable = false;
                _doubleFaceCheckBox.Value.Value = false;
            }
            else
            {
                _mobileCheckBox.Value.Enable = true;
                _doubleFaceCheckBox.Value.Enable = true;
            }
            // An LED guard forces fixed on floor off and disables it.
            if (hasLedGuard)
            {
                _fixedOnFloorCheckBox.Value.Value = false;
                _fixedOnFloorCheckBox.Value.Enable = false;
            }
            else
            {
                _fixedOnFloorCheckBox.Value.Enable = true;
            }
        }
    }
}
