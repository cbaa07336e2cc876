/*
 * Turns a shelf type string property into an image chooser, and wraps that chooser with a Shelf
 * Type label for the labeled form.
 */
using System;
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class ShelfTypesControl
    {
        public static Utils.Windows.Control Create(CoreSystem system, Utils.Data.Property<string> value)
        {
            return Utils.Windows.LabeledControlFactory.CreateImageChooser(value);
        }

        public static Utils.Windows.CustomLabeledControl CreateLabeled(CoreSystem system, Utils.Data.Property<string> value)
        {
            return Utils.Windows.LabeledControlFactory.CreateLabeledControl("Shelf Type", Create(system, value));
        }
    }
}
