/*
 * An editable grid over a bound list. Columns come from the item's sub-fields, a New menu adds
 * JSON clones of template choices, and toolbar buttons delete rows, edit a row's product, or move
 * it up or down.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tortatia.Products.Shared;

namespace MoDraw
{
	public partial class UIList : UserControl
	{
		/// <summary>
		/// Null when the grid's data source is not an IBindingList.
		/// </summary>
		private IBindingList BindingList => dataGridView.DataSource as IBindingList;

		public Action<object> PostClone;

        public UIList()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		public void Initialize(FieldUIItem field)
		{
			// Turned off before DataSource is set, so only the columns built below appear.
			dataGridView.AutoGenerateColumns = false;

			foreach (var item in field.Fields)
			{
				var column = new DataGridViewTextBoxColumn
				{
					DataPropertyName = item.FieldName,
					HeaderText = item.Title
				};
				dataGridView.Columns.Add(column);
			}

			newStripDropDownButton.DropDownItems.Clear();
			foreach (var choice in field.Choices)
			{
				newStripDropDownButton.DropDownItems.Add(choice.Description, null, ((_, __) =>
				{
					// Cloning gives each new row its own copy, so later edits don't reach the
					// template in the choice.
					var clone = MoDrawApp.Clone(choice.Value);
					PostClone?.Invoke(clone);
					BindingList.Add(clone);
				}));
			}
			// With no choices, New is disabled.
			newStripDropDownButton.Enabled = newStripDropDownButton.DropDownItems.Count > 0;

			dataGridView.DataSource = field.Reference;
			dataGridView.AutoResizeColumns();
		}

		private void DeleteToolStripButtonClick(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in dataGridView.SelectedRows)
			{
				dataGridView.Rows.Remove(row);
			}
		}

		private void DownToolStripButtonClick(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in dataGridView.SelectedRows)
			{
				var item = row.DataBoundItem as Product;
				if (item == null) return;
                var index = BindingList.IndexOf(item);
                // Clamped to the last position; e.g. in a 3-row list, row 1 moves to 2, while row
                // 2 is removed and reinserted at 2 and stays put.
                index = Math.Min(BindingList.Count - 1, index + 1);
				BindingList.Remove(item);
				BindingList.Insert(index, item);
				dataGridView.Rows[index].Selected = true;
				dataGridView.CurrentCell = dataGridView.Rows[index].Cells[0];
				// Only the first selected row is moved; it is reselected and made current so the
				// selection follows it.
				return;
			}
		}

		private void EditToolStripButtonClick(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in dataGridView.SelectedRows)
			{
				var item = row.DataBoundItem as Product;
				if (item == null) return;
				item.Edit();
			}
		}

		private void UpToolStripButtonClick(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in dataGridView.SelectedRows)
			{
				var item = row.DataBoundItem as Product;
				if (item == null) return;
                var index = BindingList.IndexOf(item);
                index = Math.Max(0, index - 1);
				BindingList.Remove(item);
				BindingList.Insert(index, item);
				dataGridView.Rows[index].Selected = true;
				dataGridView.CurrentCell = dataGridView.Rows[index].Cells[0];
				return;
			}
		}
		
	}
}
