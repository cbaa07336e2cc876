/*
 * Shows a pick-list dialog. Callers define columns with AddColumn and fill rows with AddRow into a
 * private DataTable, and ShowDialog then binds that table's default view to the grid. Typing in
 * the search box narrows the view with a row filter, and GetValue reads the first table column of
 * the selected row once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    public partial class ListForm : Form
    {
        private readonly DataTable _table;

        public ListForm()
        {
            InitializeComponent();
            // With auto-generation off, only columns added through AddColumn appear, each bound to
            // its table column through DataPropertyName.
            listGrid.AutoGenerateColumns = false;
            listGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            _table = new DataTable();
            _table.Columns.Clear();
            listGrid.Columns.Clear();
        }

        /// <summary>
        /// Declared with new rather than override, so the grid is bound only when this method is
        /// called through a ListForm reference.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            listGrid.DataSource = _table.DefaultView;
            return base.ShowDialog();
        }

        public void AddColumn(string columnName, string headerTitle, float fillWeight, bool visible = true)
        {
            _table.Columns.Add(columnName);
            var index = listGrid.Columns.Add(columnName, headerTitle);
            var column = listGrid.Columns[index];
            column.DataPropertyName = columnName;
            column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            column.FillWeight = fillWeight;
            column.Visible = visible;
        }

        /// <summary>
        /// Values fill the table columns in the order the columns were added.
        /// </summary>
        public void AddRow(params object[] items)
        {
            _table.Rows.Add(items);
        }

        public string GetValue()
        {
            // MultiSelect is off, so at most one row is selected. Column 0 of the table is
            // returned even when its grid column is hidden, and null comes back when nothing is
            // selected.
            foreach (DataGridViewRow row in listGrid.SelectedRows)
            {
                var dataRow = (row.DataBoundItem as DataRowView)?.Row;
                return dataRow?[0]?.ToString();
            }
            return null;
        }
        
        public void SetTitle(string title)
        {
            Text = title;
        }
        
        void SearchTextBoxTextChanged(object sender, EventArgs e)
        {
            var sList = new List<string>();
            // Every column gets a LIKE test against the same pattern, joined with OR. Typing 50%
            // becomes %50[%]%, so the percent sign matches literally while the outer wildcards
            // allow any surrounding text.
            var val = Utils.Database.SQLService.CreateString("%"+EscapeLikeValue(searchTextBox.Text)+"%");
            foreach (DataColumn column in _table.Columns)
            {
                sList.Add(column.ColumnName + " LIKE " + val);
            }
            var s = String.Join(" OR ", sList.ToArray());
            _table.DefaultView.RowFilter = s;
        }
        
        private static string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
