/*
 * Builds the shelf support editor: one image chooser for the default value and one for the custom
 * value, combined by the custom option factory under the label Shelf Support.
 */
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class ShelfSupportControl
    {
        public static Utils.Windows.CustomLabeledControl Create(Utils.Data.CustomOptionProperty<ShelfSupportOption> shelfSupportOptionProperty, ShelfProperty shelfProperty)
        {
            // The default is copied into a new object, so picks in the default chooser write into
            // that copy, while the custom chooser writes straight into CustomValue.Value.
            ShelfSupportOption defaultOption = new ShelfSupportOption();
            defaultOption.Copy(shelfSupportOptionProperty.DefaultValue.Value);
            ShelfSupportOptionProperty defaultOptionProperty = new ShelfSupportOptionProperty(defaultOption, shelfProperty);
            ShelfSupportOptionProperty customOptionProperty = new ShelfSupportOptionProperty(shelfSupportOptionProperty.CustomValue.Value, shelfProperty);
            return Utils.Windows.CustomOptionControlFactory.CreateCustomOption(shelfSupportOptionProperty, "Shelf Support", Create(defaultOptionProperty), Create(customOptionProperty));
        }

        public static Utils.Windows.Control Create(ShelfSupportOptionProperty shelfSupportOptionProperty)
        {
            return Utils.Windows.LabeledControlFactory.CreateImageChooser(shelfSupportOptionProperty.varShelfSupportOption);
        }
    }
}
