/*
 * Pairs a caption with the bool Property that the box shows and edits.
 */
using Utils.Data;

namespace Utils.Windows {
	public class CheckBox : Control {
		public string Text;
		public Property<bool> Value;

		public CheckBox (string title, Property<bool> value) {
			Text = title;
			Value = value;
		}
	}
}
