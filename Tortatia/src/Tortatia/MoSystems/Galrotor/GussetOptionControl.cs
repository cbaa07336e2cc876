/*
 * Builds a "Gusset" group box holding a combo box bound to the option's Height and a red-on-beige
 * warning label. The label is visible whenever the height is anything other than Normal.
 */
using Utils.Windows;

namespace Tortatia.MoSystems.Galrotor
{
    public class GussetOptionControl
    {
        public static Control Create(GussetOptionProperty optionProperty)
        {
            var GroupBox = Factory.Current.CreateGroupBox("Gusset");
            var FlowLayout = Factory.Current.CreateFlowLayout(global::Utils.Windows.FlowLayout.DirectionEnum.Vertical);
            var LabelWarning =
                Factory.Current.CreateLabel(
                    "WARNING:\r\n\r\nYou have manually modified steel gussets.\r\nTortatia does not take any responsability\r\nregarding the unit stability.");
            LabelWarning.ForeColor = Colors.Red;
            LabelWarning.BackColor = Colors.Beige;
            var HeightComboBox = Factory.Current.CreateComboBox(optionProperty.Height);
            // The handler is attached to the property's Changed event rather than to the combo
            // box, and it captures both controls so it can read the current value.
            optionProperty.Height.Changed +=
                delegate { LabelWarning.Visible = HeightComboBox.Value.Value != GussetOption.HeightEnum.Normal; };
            // Sets the label's starting visibility, since the handler above runs only on later
            // changes.
            LabelWarning.Visible = HeightComboBox.Value.Value != GussetOption.HeightEnum.Normal;
            FlowLayout.Add(HeightComboBox);
            FlowLayout.Add(LabelWarning);
            GroupBox.Add(FlowLayout);
            return GroupBox;
        }
    }
}
