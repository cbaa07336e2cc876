/*
 * A modal settings dialog built in code: callers add items, each a control tagged with a section
 * name, and then call Open. Open lists each distinct section in a tree in first-added order, and
 * selecting a node fills the right-hand panel with that section's controls. Field items bind their
 * controls to a named member of a reference object or to a view model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Tortatia.MoClient;
using Utils.UI;
using ColumnStyle = System.Windows.Forms.ColumnStyle;
using Tortatia.Products.Shared;

namespace MoDraw
{
	public partial class UIForm : Form
	{
		protected readonly List<UIItem> Items = new List<UIItem>();

		public UIForm()
		{
			InitializeComponent();

			// When the user may not edit the document, OK is disabled and only Cancel is left, so
			// Open cannot return true through the OK button.
			okButton.Enabled = MoClientAccess.CanEditDocument();
		}

		public UICheckBox AddCheckBox(object reference, string fieldName, string section, string title, bool enabled = true)
		{
			var cb = new UICheckBox { Enabled = enabled };
			// Here the control is attached to the item before Initialize runs, while AddComboBox
			// attaches it afterwards.
			var item = new FieldUIItem(reference, fieldName, section, title, new List<Choice>())
			{
				Control = cb
			};
			cb.Initialize(item);
			Items.Add(item);

			return cb;
		}

		public void AddNote(string section, string text)
		{
			Items.Add(new NoteUIItem(section, text));
		}

		public void AddComboBox(object reference, string fieldName, string section, string title, List<Choice> choices)
		{
			var item = new FieldUIItem(reference, fieldName, section, title, choices);
			var comboBox = new UIComboBox();
			comboBox.Initialize(item);
			item.Control = comboBox;
			Items.Add(item);
		}

		public void AddMeasure(object reference, string fieldName, string section, string title)
		{
			var item = new FieldUIItem(reference, fieldName, section, title, new List<Choice>());
			var control = new ValueControl {Format = ValueControl.FormatEnum.Decimal2, Type = ValueControl.TypeEnum.Feet};
			// Binds the control's Single property to the named field, which the control shows in
			// feet with two decimals.
			control.DataBindings.Add(new Binding("Single", item.Reference, item.FieldName));
			item.Control = CreateLabeledControl(title, control);
			Items.Add(item);
		}

		private static Control CreateLabeledControl(string title, Control control)
		{
			var panel = new TableLayoutPanel();
			var label = new Label { Text = title, Dock = DockStyle.Fill };
			control.Dock = DockStyle.Fill;

			// Two fixed 24-pixel rows, with the label above the control, add up to the 48-pixel
			// panel height.
			panel.Height = 48;
			panel.ColumnCount = 1;
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			panel.Controls.Add(label, 0, 0);
			panel.Controls.Add(control, 0, 1);
			panel.RowCount = 2;
			panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			return panel;
		}

		public void AddText(object reference, string fieldName, string section, string title)
		{
			var item = new FieldUIItem(reference, fieldName, section, title, new List<Choice>());
			var textBox = new TextBox();
			textBox.DataBindings.Add("Text", item.Reference, item.FieldName);
			item.Control = CreateLabeledControl(title, textBox);
			Items.Add(item);
		}

		public void AddCustomCheckBox(object reference, string section, string title)
		{
			// Custom items carry no field name and are set up through InitializeCustom.
			var item = new FieldUIItem(reference, null, section, title, new List<Choice>());
			var cb = new UICheckBox();
			cb.InitializeCustom(item);
			item.Control = cb;
			Items.Add(item);
		}

		public void AddCustomComboBox(object reference, string section, string title, List<Choice> choices)
		{
			var item = new FieldUIItem(reference, null, section, title, choices);
			var comboBox = new UIComboBox();
			comboBox.InitializeCustom(item);
			item.Control = comboBox;
			Items.Add(item);
		}

		public void AddGridView(object reference, string fieldName, string section, string title, FieldUIItem[] fields, params Choice[] choices)
		{
			AddGridView<object>(reference, fieldName, section, title, fields, choices);
		}

		public void AddGridView<T>(object reference, string fieldName, string section, string title, FieldUIItem[] fields, Choice[] choices, Action<T> postClone = null)
		{
			var item = new FieldUIItem(reference, fieldName, section, title, choices.ToList());
			var listView = new UIList() {
				PostClone = (clone) => { postClone?.Invoke((T)clone); }
			};

			// Fields must be added before Initialize, because Initialize builds the grid columns
			// from them.
			item.Fields.AddRange(fields);

			listView.Initialize(item);
			item.Control = listView;
			Items.Add(item);
		}

		public bool Open()
		{
			foreach (var item in Items)
			{
				AddSection(item.Section);
			}

			// The first section is preselected; the panel is filled only through AfterSelect.
			if (treeView.Nodes.Count > 0)
			{
				treeView.SelectedNode = treeView.Nodes[0];
			}

			treeView.Focus();

			return ShowDialog() == DialogResult.OK;
		}

		public void SetTitle(string title)
		{
			Text = title;
		}

		public void SetSize(int width, int height)
		{
			ClientSize = new Size(width, height);
		}

		private void AddSection(string title)
		{
			foreach (TreeNode node in treeView.Nodes)
			{
				// Sections are matched by exact text, so each name gets one node no matter how
				// many items use it.
				if (node.Text == title) return;
			}

			treeView.Nodes.Add(title);
		}

		private void TreeView1AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Leaves 20 pixels besides the margins; e.g. a 294-pixel client width with 3-pixel
			// margins gives 268-pixel items.
			var width = fieldsFlowLayout.ClientSize.Width - fieldsFlowLayout.Margin.Horizontal - 20;

			// Clear removes the previous section's controls without disposing them, so their
			// values and bindings survive when that section is shown again.
			fieldsFlowLayout.Controls.Clear();
			foreach (var item in Items)
			{
				if (item.Section == e.Node.Text)
				{
					item.Control.Width = width;
					fieldsFlowLayout.Controls.Add(item.Control);
				}
			}
		}

		public void AddComboBox<T>(string section, DataViewModel<T> viewModel)
		{
			var item = new FieldUIItem(null, section, "");
			var comboBox = new UIComboBox();
			comboBox.Initialize(viewModel);
			item.Control = comboBox;
			Items.Add(item);
		}

		public UICheckBox AddCheckBox(string section, DataViewModel<bool> viewModel)
		{
			var item = new FieldUIItem(null, section, "");
			var cb = new UICheckBox();
			cb.Initialize(viewModel);
			item.Control = cb;
			Items.Add(item);
			return cb;
		}

		public void AddNote(string section, DataViewModel<string> viewModel)
		{
			var item = new FieldUIItem(null, section, "");
			// The NoteUIItem only builds and binds the label; its control moves into a
			// FieldUIItem, and only that item is kept.
			var note = new NoteUIItem(section, "");
			note.Initialize(viewModel);
			item.Control = note.Control;
			Items.Add(item);
		}
	}
}
