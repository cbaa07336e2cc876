/*
 * A container that also carries a title, kept in Text.
 */
namespace Utils.Windows {
	public class GroupBox : Container {
		public string Text;

		public GroupBox (string title) {
			Text = title;
		}
	}
}
