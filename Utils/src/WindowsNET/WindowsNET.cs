/*
 * Wraps WinForms controls in small classes derived from Window, each of which hands out its
 * underlying control through GetWFControl. Window forwards Text, Visible, size and Enabled
 * straight to that control. Form, GroupBox, HBox, VBox and Table add a child by adding the child's
 * WinForms control. DataCheckBox and DataComboBox tie a control to a Foundation.Data.Data<T> value
 * and use a flag so that values set in code are not written back to the data.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Control = System.Windows.Forms.Control;

namespace WindowsNET {
	public class Button : Window {
		public new delegate void ClickDelegate ();

		public override Control GetWFControl () {
			return WFButton;
		}

		public event ClickDelegate Click;

		private readonly System.Windows.Forms.Button WFButton = new System.Windows.Forms.Button();

		public Button (string title) {
			WFButton.Text = title;
			WFButton.Click += new EventHandler (Clicked);
		}

		private void Clicked (object sender, EventArgs args) {
			if (Click != null) Click ();
		}

	}

	/// <summary>
	/// Check box whose CheckedChanged event fires both for user changes and for setting Checked in
	/// code, because WinForms raises it in both cases.
	/// </summary>
	public class CheckBox : Window {
		public new delegate void CheckedChangedDelegate ();

		public bool Checked {
			get {
				return WFCheckBox.Checked;
			}
			set {
				WFCheckBox.Checked = value;
			}
		}

		public override Control GetWFControl () {
			return WFCheckBox;
		}

		public event CheckedChangedDelegate CheckedChanged;

		private readonly System.Windows.Forms.CheckBox WFCheckBox = new System.Windows.Forms.CheckBox();

		public CheckBox (string title) {
			WFCheckBox.Text = title;
			WFCheckBox.AutoSize = true;
			WFCheckBox.CheckedChanged += new EventHandler (CheckedChangedEvent);
		}

		private void CheckedChangedEvent (object sender, EventArgs args) {
			if (CheckedChanged != null) CheckedChanged ();
		}
	}

	/// <summary>
	/// Drop-down list whose SelectionChange event is held back while Changing is true, so only user
	/// picks reach subscribers.
	/// </summary>
	public class ComboBox : Window {
		public  delegate void SelectionChangeDelegate ();

		/// <summary>
		/// True while SelectValue or a refill of the list is running, so a selection made in code
		/// does not raise SelectionChange.
		/// </summary>
		protected bool Changing;

		protected System.Windows.Forms.ComboBox WFComboBox = new System.Windows.Forms.ComboBox();

		public ComboBox () {
			// DropDownList lets the user pick only listed items and never type free text.
			WFComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			WFComboBox.SelectedIndexChanged += SelectedIndexChanged;
			WFComboBox.AutoSize = true;
		}

		public void AddItem (string title, object anObject) {
			// The item's ToString gives the displayed title, and the object travels with it for
			// GetSelectedValue and SelectValue.
			WFComboBox.Items.Add (new ComboBoxItem (title, anObject));
		}

		public void Clear () {
			WFComboBox.Items.Clear ();
		}

		public T GetSelectedValue<T> () {
			// Expects a selected item whose stored object is a T, as added through AddItem.
			return (T) (WFComboBox.SelectedItem as ComboBoxItem).AnObject;
		}

		public override Control GetWFControl () {
			return WFComboBox;
		}

		public event SelectionChangeDelegate SelectionChange;

		public void SelectValue (object value) {
			Changing = true;
			// Items are matched by Equals. If several items match, the last one stays selected;
			// with no match, the selection is left as it was.
			foreach (ComboBoxItem item in WFComboBox.Items) {
				if (item.AnObject.Equals (value)) WFComboBox.SelectedItem = item;
			}
			Changing = false;
		}

		private void SelectedIndexChanged (object sender, EventArgs e) {
			if (Changing) return;
			if (SelectionChange != null) SelectionChange ();
		}
	}

	/// <summary>
	/// Display wrapper for combo box entries: WinForms lists items by ToString, so Title is shown
	/// while AnObject is kept for lookups.
	/// </summary>
	class ComboBoxItem {
		public object AnObject;
		public string Title;

		public ComboBoxItem (string title, object anObject) {
			Title = title;
			AnObject = anObject;
		}

		public override string ToString () {
			return Title;
		}
	}

	/// <summary>
	/// Check box that writes each change to a bool data value. It reads the data only once, at
	/// construction, and does not follow later data changes.
	/// </summary>
	public class DataCheckBox : CheckBox {
		private readonly Foundation.Data.Data<bool> Data;
		private bool Editing;

		public DataCheckBox (Foundation.Data.Data<bool> data, string label) : base (label) {
			Data = data;
			CheckedChanged += new CheckBox.CheckedChangedDelegate (CheckedChangedEvent);
			InitializeValue ();
		}

		private void CheckedChangedEvent () {
			if (Editing) return;
			Editing = true;
			Data.Assign (Checked);
			Editing = false;
		}

		private void InitializeValue () {
			// Setting Checked raises CheckedChanged, and Editing makes the handler skip it, so
			// loading the data does not assign it back.
			Editing = true;
			Checked = (bool) Data;
			Editing = false;
		}
	}

	/// <summary>
	/// Combo box bound to a data value in both directions: a change in the data's choices refills
	/// the list, and a user pick is assigned to the data.
	/// </summary>
	public class DataComboBox<T> : ComboBox {
		private readonly Foundation.Data.Data<T> Data;

		public DataComboBox (Foundation.Data.Data<T> data) {
			Data = data;
			Data.ChoicesChange += new Foundation.Data.Data<T>.ChoicesChangeDelegate (UpdateChoices);
			SelectionChange += new SelectionChangeDelegate (SelectionChangeEvent);
			// Fills the list and selects the current value.
			UpdateChoices (Data);
		}

		private void SelectionChangeEvent () {
			// Runs only for user changes, because SelectValue and UpdateChoices set Changing.
			Data.Assign (GetSelectedValue<T> ());
		}

		private void UpdateChoices (Foundation.Data.Data<T> data) {
			// Clearing the list also clears the selection, so Changing keeps that from reaching the
			// data, and the data's value is selected again once the list is refilled.
			Changing = true;
			Clear ();
			foreach (Foundation.Data.Choice<T> choice in Data.GetChoices ()) {
				AddItem (choice.Description, choice.Value);
			}
			Changing = false;
			// SelectValue sets its own guard, so this programmatic selection is not written back
			// either.
			SelectValue (Data.Value);
		}
	}

	/// <summary>
	/// Dialog window that starts centered on its parent at 10 by 10 pixels. With GrowOnly
	/// auto-sizing, it grows to fit its children but never shrinks.
	/// </summary>
	public class Form : Window {
		private readonly System.Windows.Forms.Form WFForm = new System.Windows.Forms.Form();

		public Form () {
			WFForm.StartPosition = FormStartPosition.CenterParent;
			WFForm.Size = new Size (10, 10);
			WFForm.AutoSize = true;
			WFForm.AutoSizeMode = AutoSizeMode.GrowOnly;
		}

		public void Add (Window window) {
			WFForm.Controls.Add (window.GetWFControl ());
		}

		public void Close () {
			WFForm.Close ();
		}

		public override Control GetWFControl () {
			return WFForm;
		}

		public void ShowDialog () {
			WFForm.ShowDialog ();
		}
	}

	public class GroupBox : Window {
		private readonly System.Windows.Forms.GroupBox WFGroupBox = new System.Windows.Forms.GroupBox();
		private readonly System.Windows.Forms.Panel WFPanel = new System.Windows.Forms.Panel();

		public GroupBox (string title) {
			WFGroupBox.Text = title;
			WFGroupBox.Dock = DockStyle.Fill;
			WFGroupBox.AutoSize = true;
			WFGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;

			// Children go into an inner panel docked to fill the group box, so its padding of 3
			// keeps them off the frame and the caption.
			WFPanel.Dock = DockStyle.Fill;
			WFPanel.AutoSize = true;
			WFPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			WFPanel.Margin = new Padding (3);
			WFPanel.Padding = new Padding (3);

			WFGroupBox.Controls.Add (WFPanel);
		}

		public void Add (Window window) {
			WFPanel.Controls.Add (window.GetWFControl ());
		}

		public override Control GetWFControl () {
			return WFGroupBox;
		}
	}

	/// <summary>
	/// A one-row table that adds a column for each extra child, placing the children side by side
	/// with no padding or margin.
	/// </summary>
	public class HBox : Window {
		private readonly TableLayoutPanel WFHBox = new TableLayoutPanel();

		public HBox () {
			WFHBox.Dock = DockStyle.Fill;
			WFHBox.ColumnCount = 1;
			WFHBox.RowCount = 1;
			WFHBox.Padding = new Padding (0);
			WFHBox.Margin = new Padding (0);
			WFHBox.AutoSize = true;
			WFHBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			WFHBox.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
		}

		public void Add (Window window) {
			WFHBox.Controls.Add (window.GetWFControl ());
		}

		public override Control GetWFControl () {
			return WFHBox;
		}
	}

	public class Label : Window {
		private readonly System.Windows.Forms.Label WFLabel = new System.Windows.Forms.Label();

		public Label (string title) {
			WFLabel.AutoSize = true;
			WFLabel.Text = title;
		}

		public override Control GetWFControl () {
			return WFLabel;
		}
	}

	public class PictureBox : Window {
		private readonly System.Windows.Forms.PictureBox WFPictureBox = new System.Windows.Forms.PictureBox();

		public PictureBox (Image image) {
			WFPictureBox.AutoSize = true;
			WFPictureBox.Image = image;
		}

		public override Control GetWFControl () {
			return WFPictureBox;
		}
	}

	public class Table : Window {
		private readonly TableLayoutPanel WFTable = new TableLayoutPanel();

		public Table () {
			WFTable.Dock = DockStyle.Fill;
			WFTable.AutoSize = true;
			WFTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}

		public void Add (Window window) {
			WFTable.Controls.Add (window.GetWFControl ());
		}

		public override Control GetWFControl () {
			return WFTable;
		}

		/// <summary>
		/// With the default AddRows grow style, children fill the columns of a row and then start
		/// the next one; two columns and four children give two rows.
		/// </summary>
		public void SetColumnCount (int count) {
			WFTable.ColumnCount = count;
		}
	}

	/// <summary>
	/// A one-column table that adds a row for each extra child, stacking the children from top to
	/// bottom.
	/// </summary>
	public class VBox : Window {
		private readonly TableLayoutPanel WFVBox = new TableLayoutPanel();

		public VBox () {
			WFVBox.Dock = DockStyle.Fill;
			WFVBox.ColumnCount = 1;
			WFVBox.RowCount = 1;
			WFVBox.AutoSize = true;
			WFVBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			WFVBox.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
		}

		public void Add (Window window) {
			// Each new row gets an AutoSize style before its control is added, so every row takes
			// the height of its content.
			WFVBox.RowStyles.Add (new RowStyle (SizeType.AutoSize));
			WFVBox.Controls.Add (window.GetWFControl ());
		}

		public override Control GetWFControl () {
			return WFVBox;
		}
	}

	/// <summary>
	/// Base of every wrapper. It keeps no state of its own, and each property reads or writes the
	/// subclass's WinForms control on every access.
	/// </summary>
	public abstract class Window {
		public abstract Control GetWFControl ();

		public string Text {
			get {
				return GetWFControl().Text;
			}
			set {
				GetWFControl().Text = value;
			}
		}

		public bool Visible {
			get {
				return GetWFControl().Visible;
			}
			set {
				GetWFControl().Visible = value;
			}
		}

		public int Width {
			get {
				return GetWFControl().Width;
			}
			set {
				GetWFControl().Width = value;
			}
		}

		public int Height {
			get {
				return GetWFControl().Height;
			}
			set {
				GetWFControl().Height = value;
			}
		}

		public bool Enabled {
			get {
				return GetWFControl().Enabled;
			}
			set {
				GetWFControl().Enabled = value;
			}
		}
	}
}
