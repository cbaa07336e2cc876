/*
 * Builds image choosers for the shelving options a system offers. It can build one chooser, or a
 * default/custom pair wrapped in a custom-option control, with one chooser for each of the
 * property's two values.
 */
using Utils.Windows;
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class ShelvingOptionControl
    {
        public static CustomLabeledControl Create(string title, BaseSystem system, CustomOptionProperty<string> shelvingOptionProperty)
        {
            return CustomOptionControlFactory.CreateCustomOption(shelvingOptionProperty, title,
                ShelvingOptionControl.Create(system, shelvingOptionProperty.DefaultValue),
                ShelvingOptionControl.Create(system, shelvingOptionProperty.CustomValue));
        }

        public static Utils.Windows.Control Create(BaseSystem system, Property<string> value)
        {
            // Existing choices are cleared first, so the list holds only this system's shelving
            // options.
            value.Choices.Clear();
            value.SetChoices(system.Shelving().GetAvailableShelvingOptions());
            return LabeledControlFactory.CreateImageChooser<string>(value);
        }
    }
}
