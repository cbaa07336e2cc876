/*
 * Pairs a value with a name; ToString returns the name for list display.
 */
namespace Utils.Windows {
	public class ComboBoxItem<T> {
		public string Name;
		public T Value;

		public ComboBoxItem (T value, string name) {
			Value = value;
			Name = name;
		}

		public override string ToString () {
			return Name;
		}
	}
}
