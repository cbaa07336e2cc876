using System.Collections.Generic;

namespace Utils.Windows {
	/// <summary>
	/// A control of tabbed pages; pages are added before the toolkit control is created.
	/// </summary>
	public class Notebook : Control {
		public List<Page> Pages = new List<Page> ();

		public void AddPage (Page page) {
			Pages.Add (page);
			Update ();
		}
	}
}
