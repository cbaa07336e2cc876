/*
 * Builds the row for an option whose value can come from a default or be overridden. The row holds
 * a check box bound to the Custom flag, a label, and a pair of editors for the default and the
 * custom value, and only one editor shows at a time. The default editor is disabled, so it only
 * displays its value. Each change of the Custom flag switches which editor is visible.
 */
using Utils.Core;
using Utils.Data;

namespace Utils.Windows {
	public abstract class CustomOptionControlFactory {
		public static CustomLabeledControl CreateCustomBoolean (string title, CustomOptionProperty<bool> customProperty) {
			// The label cell gets an empty title and stays blank, because both check boxes carry
			// the title.
			return CreateCustomOption<bool> (customProperty, "",
				Factory.Current.CreateCheckBox (title, customProperty.DefaultValue),
				Factory.Current.CreateCheckBox (title, customProperty.CustomValue));
		}

		public static CustomLabeledControl CreateCustomComboBox<T> (string title, CustomOptionProperty<T> customProperty) {
			return CreateCustomComboBox (title, customProperty, true);
		}

		public static CustomLabeledControl CreateCustomComboBox<T> (string title, CustomOptionProperty<T> customProperty, bool fit) {
			// fit is passed through as the factory's second argument.
			var defaultValue = Factory.Current.CreateComboBox (customProperty.DefaultValue, fit);
			var customValue = Factory.Current.CreateComboBox (customProperty.CustomValue, fit);
			return CreateCustomOption (customProperty, title, defaultValue, customValue);
		}

		public static CustomLabeledControl CreateCustomOption<T> (CustomOptionProperty<T> customProperty, string title, Control defaultValueControl, Control customValueControl) {
			defaultValueControl.Enabled = false;
			var layout = Factory.Current.CreateFlowLayout (FlowLayout.DirectionEnum.LeftRight);
			layout.Add (defaultValueControl);
			layout.Add (customValueControl);

			customProperty.DefaultValue.Changed += delegate { };

			var uCustom = CreateCustomCheckBox (customProperty.Custom);
			// The handler is subscribed and then applied once, so visibility is correct before the
			// flag first changes.
			customProperty.Custom.Changed += delegate { ShowHideCustomProperty (customProperty, defaultValueControl, customValueControl); };
			ShowHideCustomProperty (customProperty, defaultValueControl, customValueControl);

			return new CustomLabeledControl (uCustom, CreateLabel (title), layout);
		}

		private static void ShowHideCustomProperty<T> (CustomOptionProperty<T> customProperty, Control defaultValueControl, Control customValueControl) {
			// Example: with Custom true, the default property and its editor are hidden and the
			// custom ones are shown.
			customProperty.DefaultValue.Visible = !customProperty.Custom.Value;
			defaultValueControl.Visible = !customProperty.Custom.Value;
			customProperty.CustomValue.Visible = customProperty.Custom.Value;
			customValueControl.Visible = customProperty.Custom.Value;
		}

		private static CheckBox CreateCustomCheckBox (Property<bool> customProperty)
		{
			return Factory.Current.CreateCheckBox (null, customProperty);
		}

		private static Control CreateLabel (string title) {
			// A title of "Size" becomes "Size :", and null or empty gives an empty label.
			return Factory.Current.CreateLabel (string.IsNullOrEmpty (title) ? "" : title + " :");
		}
	}
}
