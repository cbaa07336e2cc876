/*
 * Builds the handle editor: a group box with a type combo, a locking-pin checkbox and a colour
 * chooser, stacked in that order. The outer Create wraps two such editors, one for the default
 * value and one for the custom value, each with its own HandleOptionProperty. A Changed handler
 * keeps the checkbox in step with the chosen type; it is registered after the one
 * HandleOptionProperty's constructor adds.
 */
using Utils.Data;
using Utils.AddIns;
using Utils.Core;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class HandleOptionControl
    {
        public static CustomLabeledControl Create(BaseSystem system, CustomOptionProperty<HandleOption> optionProperty)
        {
            var customWindow = CustomOptionControlFactory.CreateCustomOption(optionProperty, "", Create(system, new HandleOptionProperty(system, optionProperty.DefaultValue.Value)), Create(system, new HandleOptionProperty(system, optionProperty.CustomValue.Value)));
            return customWindow;
        }

        public static Control Create(BaseSystem system, HandleOptionProperty handleOptionProperty)
        {
            var typeLayout = LabeledControlFactory.CreateLabledComboBox<string>("Type", handleOptionProperty.TypeProperty).CreateLayout();
            var colorLayout = LabeledControlFactory.CreateLabledImageChooser<string>("Color", handleOptionProperty.ColorProperty).CreateLayout();
            var handleGroupBox = Factory.Current.CreateGroupBox("Handle");
            var handleLayout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Vertical);
            handleLayout.Add(typeLayout);
            var lockingPinCheckBox = Factory.Current.CreateCheckBox("Locking Pin", handleOptionProperty.LockingPin);
            handleLayout.Add(lockingPinCheckBox);
            handleLayout.Add(colorLayout);

            handleOptionProperty.TypeProperty.Changed += delegate
            {
                UpdateLockingPinOption(handleOptionProperty, lockingPinCheckBox);
            };
            // Called once directly so the checkbox matches the starting type before any change.
            UpdateLockingPinOption(handleOptionProperty, lockingPinCheckBox);

            handleGroupBox.Add(handleLayout);
            return handleGroupBox;
        }

        private static void UpdateLockingPinOption(HandleOptionProperty handleOptionProperty, CheckBox lockingPinCheckBox)
        {
            // The checkbox is hidden for types without a lock pin. It is visible but disabled when
            // the pin comes with the handle, e.g. Black Prow, whose IsLockingPinIncluded is true.
            handleOptionProperty.LockingPin.Visible = handleOptionProperty.HandleOption.HasLockPin();
            handleOptionProperty.LockingPin.Enable = !handleOptionProperty.HandleOption.IsLockingPinIncluded();
            lockingPinCheckBox.Update();
        }
    }
}
