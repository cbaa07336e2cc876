/*
 * Abstract factory through which the shared window code creates its controls, so Current decides
 * which toolkit backs them; by default it is a WinForms.Factory. The shorter overloads pass
 * translate as true, and CreateNote styles a label with a beige background and a border.
 */
using Utils.Data;

namespace Utils.Windows {
	public abstract class Factory {
		/// <summary>
		/// Set once at type initialization. Assigning another factory affects only controls created
		/// afterwards.
		/// </summary>
		public static Factory Current = new WinForms.Factory ();

		public ComboBox<T> CreateComboBox<T> (Property<T> value) {
			return CreateComboBox (value, true);
		}

		public abstract Button CreateButton (string title);

		public Label CreateNote (string title) {
			var uLabel = CreateLabel (title);
			uLabel.BackColor = Colors.Beige;
			uLabel.HasBorder = true;
			return uLabel;
		}

		public Label CreateLabel (string title) {
			return CreateLabel (title, true);
		}

		public abstract CheckBox CreateCheckBox (string title, Property<bool> value);

		public abstract ComboBox<T> CreateComboBox<T> (Property<T> value, bool translate);

		/// <summary>
		/// A combo box that shows the image of each choice beside its text.
		/// </summary>
		public abstract ComboBox<T> CreateImageChooser<T> (Property<T> value);

		public abstract Label CreateLabel (string title, bool translate);

		public abstract Control CreateControl ();

		public abstract FlowLayout CreateFlowLayout (FlowLayout.DirectionEnum direction);

		public abstract GridControl CreateGridControl ();

		public abstract GroupBox CreateGroupBox (string title);

		public abstract Notebook CreateNotebook ();

		public abstract TableLayout CreateTableLayout (int columnCount, int rowCount);
	}
}
