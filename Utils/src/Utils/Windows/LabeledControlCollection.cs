/*
 * Collects labeled rows in add order and turns them into a three-column table with one table row
 * per entry.
 */
using System.Collections.Generic;

namespace Utils.Windows {
	public class LabeledControlCollection {
		private readonly List<CustomLabeledControl> GroupControls = new List<CustomLabeledControl>();

		public void Add (CustomLabeledControl groupControl) {
			GroupControls.Add (groupControl);
		}

		public CustomLabeledControl Add (Control label, Control control) {
			var groupControl = new CustomLabeledControl (label, control);
			Add (groupControl);
			return groupControl;
		}

		public void Add (Control control) {
			// A null label gives the row a blank label cell.
			Add (null, control);
		}

		public CustomLabeledControl AddLabeled (string title, Control control) {
			return Add (Factory.Current.CreateLabel (title + " :"), control);
		}

		public Control CreateTable () {
			// Example: three entries give a 3-by-3 table, with the second entry filling row 1.
			// Rows added after this call are not in the returned table.
			var control = Factory.Current.CreateTableLayout (3, GroupControls.Count);
			var i = 0;
			foreach (var groupControl in GroupControls) {
				control.Add (groupControl.Custom, 0, i);
				control.Add (groupControl.Label, 1, i);
				control.Add (groupControl.Control, 2, i);
				i++;
			}
			return control;
		}
	}
}
