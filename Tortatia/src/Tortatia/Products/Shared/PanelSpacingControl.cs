/*
 * Builds a labelled "Panel Spacing" combo box bound to the given float property and returns its
 * layout.
 */
using Utils.Core;
using Utils.Data;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class PanelSpacingControl
    {
        public static Control Create(BaseSystem system, Property<float> property)
        {
            var control = LabeledControlFactory.CreateLabledComboBox("Panel Spacing", property, false).CreateLayout();
            return control;
        }
    }
}
