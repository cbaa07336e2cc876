namespace Utils.Windows {
	/// <summary>
	/// A container that places each child in its Column and Row of a grid.
	/// </summary>
	public class TableLayout : Container {
		public int ColumnCount;
		public int RowCount;

		public TableLayout (int columnCount, int rowCount) {
			ColumnCount = columnCount;
			RowCount = rowCount;
		}

		/// <summary>
		/// Puts the control in the next cell, filling each row from left to right.
		/// </summary>
		public new void Add (Control control) {
			Add (control, Controls.Count % ColumnCount, Controls.Count / ColumnCount);
		}

		public void Add (Control control, int column, int row) {
			control.Column = column;
			control.Row = row;
			base.Add (control);
		}
	}
}
