/*
 * Grid model whose rows are keyed by a tag object with a display name. A duplicate tag makes Add
 * throw, and removing an absent tag changes nothing. Setting SelectedItem refreshes without
 * raising SelectionChanged, which subclasses raise through InvokeSelectionChanged.
 */
using System.Collections.Generic;

namespace Utils.Windows {
	public class GridControl : Control {
		public delegate void SelectionChangedHandler (GridControl gridControl);

		public event SelectionChangedHandler SelectionChanged;

		protected Dictionary<object, string> Rows = new Dictionary<object, string>();
		protected object Selected;

		public object SelectedItem {
			get {
				return Selected;
			}
			set {
				Selected = value;
				this.Update ();
			}
		}

		public void Add (object tag, string name) {
			Rows.Add (tag, name);
			this.Update ();
		}

		public void Remove (object tag) {
			Rows.Remove (tag);
			this.Update ();
		}

		protected void InvokeSelectionChanged () {
			if (SelectionChanged != null) SelectionChanged (this);
		}
	}
}
