/*
 * Builds the editor for a kick strip option: a labeled control holding a default editor and a
 * custom editor. Each editor is a row with a checkbox for whether the strip exists and a height
 * combo box that is shown only while the checkbox is on.
 */
#nullable disable
using Tortatia.Products.Shared;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.MoSystems.Stationary
{
    public class KickStripControl
    {
        public static CustomLabeledControl Create(CustomOptionProperty<KickStripOption> optionProperty)
        {
            // The two rows are built from the option's default value and custom value
            // respectively, each wrapped in its own new property.
            return CustomOptionControlFactory.CreateCustomOption(optionProperty, "", Create(new KickStripOptionProperty(optionProperty.DefaultValue.Value)), Create(new KickStripOptionProperty(optionProperty.CustomValue.Value)));
        }

        public static Control Create(KickStripOptionProperty kickStripProperty)
        {
            FlowLayout layout = Factory.Current.CreateFlowLayout(FlowLayout.DirectionEnum.Right);
            CheckBox checkbox = Factory.Current.CreateCheckBox("Kick Strip", kickStripProperty.ExistsProperty);
            layout.Add(checkbox);
            ComboBox<float> comboBox = Factory.Current.CreateComboBox(kickStripProperty.HeightProperty, false);
            layout.Add(comboBox);
            // The starting visibility is set here because the handler below runs only on later
            // changes.
            comboBox.Visible = kickStripProperty.ExistsProperty.Value;
            // Refreshes the combo box and the layout after each toggle so the row reflects the new
            // visibility.
            kickStripProperty.ExistsProperty.Changed += delegate (Property<bool> a)
            {
                comboBox.Visible = kickStripProperty.ExistsProperty.Value;
                comboBox.Update();
                layout.Update();
            };
            return layout;
        }
    }
}
