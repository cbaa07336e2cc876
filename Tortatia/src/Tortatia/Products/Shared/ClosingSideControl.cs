/*
 * Builds a combo box labeled "Closing Side", bound to the given closing side property through the
 * shared option control factory.
 */
using Utils.Data;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class ClosingSideControl
    {
        public static CustomLabeledControl Create(CustomOptionProperty<ClosingSide.Side> closingSideProperty)
        {
            return CustomOptionControlFactory.CreateCustomComboBox("Closing Side", closingSideProperty);
        }
    }
}
