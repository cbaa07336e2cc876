using Utils.Data;

namespace Utils.Windows {
	/// <summary>
	/// Builds the rows of the option pages: a label and the control that edits a property.
	/// </summary>
	public abstract class LabeledControlFactory {
		public static CustomLabeledControl CreateLabeledControl (string title, Control control) {
			return new CustomLabeledControl (CreateLabel (title), control);
		}

		public static CustomLabeledControl CreateLabledComboBox<T> (string title, Property<T> value) {
			return CreateLabledComboBox (title, value, true);
		}

		/// <summary>
		/// fit false keeps the choice texts as they are (measures); true translates them.
		/// </summary>
		public static CustomLabeledControl CreateLabledComboBox<T> (string title, Property<T> value, bool fit) {
			return CreateLabeledControl (title, Factory.Current.CreateComboBox (value, fit));
		}

		public static ComboBox<T> CreateImageChooser<T> (Property<T> value) {
			return Factory.Current.CreateImageChooser (value);
		}

		public static CustomLabeledControl CreateLabledImageChooser<T> (string title, Property<T> value) {
			return CreateLabeledControl (title, CreateImageChooser (value));
		}

		private static Control CreateLabel (string title) {
			// With a title "Size" the label reads "Size :"; with none it is empty.
			return Factory.Current.CreateLabel (string.IsNullOrEmpty (title) ? "" : title + " :");
		}
	}
}
