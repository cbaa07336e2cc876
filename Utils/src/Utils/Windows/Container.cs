/*
 * Holds child controls in add order. Add refreshes through Update, while Clear does not.
 */
using System.Collections.Generic;

namespace Utils.Windows {
	public class Container : Control {
		public List<Control> Controls = new List<Control> ();

		public void Add (Control control) {
			Controls.Add (control);
			Update ();
		}

		public void Clear () {
			Controls.Clear ();
		}
	}
}
