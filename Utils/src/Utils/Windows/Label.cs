/*
 * Holds text and a border flag. Setting HasBorder refreshes through Update, but setting Text does
 * not.
 */
namespace Utils.Windows {
	public class Label : Control {
		private bool m_HasBorder;
		public string Text;

		public Label (string title) {
			Text = title;
		}

		public bool HasBorder {
			get {
				return m_HasBorder;
			}
			set {
				m_HasBorder = value;
				Update ();
			}
		}
	}
}
