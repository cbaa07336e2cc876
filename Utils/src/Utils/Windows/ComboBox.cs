/*
 * Combo box model that shows and edits the given Property.
 */
using Utils.Data;

namespace Utils.Windows {
	public class ComboBox<T> : Control {
		public Property<T> Value;

		public ComboBox (Property<T> value) {
			Value = value;
		}
	}
}
