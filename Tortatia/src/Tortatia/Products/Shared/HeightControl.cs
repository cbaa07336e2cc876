/*
 * Builds height editors: a labelled custom combo box for custom option properties, or a plain
 * combo box that CreateLabeled wraps under a "Height" label.
 */
using Foundation;

using Utils.Data;
using Utils.Windows;

namespace Tortatia.Products.Shared
{
	public class HeightControl
	{
		public static CustomLabeledControl Create(CoreSystem system, CustomOptionProperty<float> customProperty)
		{
			return CustomOptionControlFactory.CreateCustomComboBox<float>("Height", customProperty);
		}

		public static Control Create(CoreSystem system, Property<float> value)
		{
			return Factory.Current.CreateComboBox(value, false);
		}

		public static CustomLabeledControl CreateLabeled(CoreSystem system, Property<float> value)
		{
			return LabeledControlFactory.CreateLabeledControl("Height", Create(system, value));
		}
	}
}
