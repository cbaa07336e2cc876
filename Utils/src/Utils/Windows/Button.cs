/*
 * Toolkit-neutral button model. Subclasses raise Clicked through InvokeClicked, and setting Text
 * or Image triggers no Update.
 */
using System.Windows.Forms;

namespace Utils.Windows {
	public class Button : Control {
		public delegate void ClickedHandler (Button button);

		public event ClickedHandler Clicked;

		public System.Drawing.Image Image;
		public string Text;

		public Button (string title) {
			Text = title;
		}

		protected void InvokeClicked () {
			if (Clicked != null) Clicked (this);
		}
	}
}
