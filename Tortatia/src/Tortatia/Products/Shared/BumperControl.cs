/*
 * Builds a labeled combo box for a bumper size. Create binds a plain float property and returns
 * the control's layout, while CreateCustom binds a custom-option property and returns the labeled
 * control itself; both pass fit: false.
 */
using Foundation;
using Utils.Data;
using Utils.Windows;
namespace Tortatia.Products.Shared
{
    public class BumperControl
    {
        public static Control Create(string title, Property<float> bumperProperty)
        {
            return LabeledControlFactory.CreateLabledComboBox(title, bumperProperty, fit: false).CreateLayout();
        }

        public static CustomLabeledControl CreateCustom(string title, CustomOptionProperty<float> customBumperProperty)
        {
            return CustomOptionControlFactory.CreateCustomComboBox(title, customBumperProperty, fit: false);
        }
    }
}
