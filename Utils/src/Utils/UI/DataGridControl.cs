/*
 * Wraps a DataGridView in which every row's Tag holds the ItemInfo it shows, so rows and items can
 * be found from each other. Callers fill TableStyle.Columns, call InitializeControl to build one
 * grid column per style, then add rows with AddItem or InsertItem, which create one FieldInfo per
 * column. Cell edits are routed to the DataBeginEdit and DataChanged events by item and field
 * index. Rows whose item is a comment are painted as one gray band across the whole grid, and tree
 * columns use DataGridViewTreeCell to draw the hierarchy.
 */
namespace Utils.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Core;

    public class DataGridControl : UserControl
    {
        /// <summary>
        /// Column definitions read by InitializeControl, AddItem and InsertItem; the list keeps its
        /// order, and that order is the field index used by the edit events.
        /// </summary>
        public readonly TableStyle TableStyle = new TableStyle();

        /// <summary>
        /// Translation runs after InitializeComponent, since the grid must exist first; the three
        /// level fonts take the grid's font family, and the default comment font is fixed.
        /// </summary>
        public DataGridControl()
        {
            InitializeComponent();
            Foundation.GlobalizationUI.Translate(this);
            CommentFontDefault = new Font("Arial", 10f);
            CommentFontLevel1 = new Font(itemsDataGrid.Font.Name, 12f, FontStyle.Italic | FontStyle.Bold);
            CommentFontLevel2 = new Font(itemsDataGrid.Font.Name, 10f, FontStyle.Italic | FontStyle.Bold);
            CommentFontLevel3 = new Font(itemsDataGrid.Font.Name, 10f, FontStyle.Bold);
        }

        /// <summary>
        /// Appends a row at the end and links it to a new item both ways through the row Tag and
        /// item.Row. Cells are looked up by column header, which matches the grid column Name set
        /// in CreateDataGridViewColumn, so InitializeControl must have run with the same
        /// TableStyle.
        /// </summary>
        public ItemInfo AddItem(ItemInfo parent)
        {
            ItemInfo  item = new ItemInfo();
            var  row = itemsDataGrid.Rows[itemsDataGrid.Rows.Add()];
            SetRowTreeInfo(row, item);
            
            item.dataGrid = this;
            item.Row     = row;
            item.Parent  = parent;
        
            foreach(var column in TableStyle.Columns)
            {
                item.Fields.Add(new FieldInfo(item, row.Cells[column.Header]));
            }

            return item;
        }

        /// <summary>
        /// Ends an edit that is still open so its value reaches the cell before callers read the
        /// fields.
        /// </summary>
        public void CommitEdit ()
        {
            if (itemsDataGrid.IsCurrentCellInEditMode)
            {
                itemsDataGrid.EndEdit();
            }
        }

        public void Clear()
        {
            itemsDataGrid.Rows.Clear();
        }

        public event DataChangedEventHandler DataChanged;

        public event DataBeginEditEventHandler DataBeginEdit;

        /// <summary>
        /// One entry per row in current row order, hidden rows included; a row without a tag yields
        /// null.
        /// </summary>
        public IEnumerable<ItemInfo> GetItems()
        {
           var result = new GenericCollection<ItemInfo>();
            var rows = itemsDataGrid.Rows.Cast<DataGridViewRow>();

            result.AddRange(rows.Select(x => (ItemInfo)x.Tag));

            return result;
        }

        /// <summary>
        /// Returns null when the row carries no ItemInfo; the tree cells use this to reach their
        /// item.
        /// </summary>
        public static ItemInfo GetRowTreeInfo(DataGridViewRow row)
        {
            return row.Tag as ItemInfo;
        }

        /// <summary>
        /// Null when the grid has no current row.
        /// </summary>
        public ItemInfo GetSelectedItem()
        {
            return ( ItemInfo)itemsDataGrid.CurrentRow?.Tag;
        }

        /// <summary>
        /// Collects the items of all selected cells without duplicates, in the order their cells
        /// first appear; for example, selected cells in rows 2, 2 and 5 give the items of rows 2
        /// and 5.
        /// </summary>
        public IEnumerable<ItemInfo> GetSelectedItems()
        {
            List<ItemInfo> result = new List<ItemInfo>();
            foreach (DataGridViewCell cell in itemsDataGrid.SelectedCells)
            {
                ItemInfo info = itemsDataGrid.Rows[cell.RowIndex].Tag as ItemInfo;
                if (!result.Contains(info))
                {
                    result.Add(info);
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds only the columns; in Fill mode the columns share the grid width by FillWeight,
        /// and AllCells grows row height to fit wrapped text.
        /// </summary>
        public void InitializeControl()
        {
            itemsDataGrid.AutoSizeRowsMode    = DataGridViewAutoSizeRowsMode.AllCells;
            itemsDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Create columns.
            itemsDataGrid.Columns.Clear();
            foreach(var column in this.TableStyle.Columns)
            {
                itemsDataGrid.Columns.Add(CreateDataGridViewColumn(column));
            }
        }

        /// <summary>
        /// The new row takes the given item's index, so it appears just above that item, which
        /// moves down one row; the item must be in the grid.
        /// </summary>
        public ItemInfo InsertItem(ItemInfo item)
        {
            return InsertItem(GetRow(item).Index);
        }

        /// <summary>
        /// Finds the row by a linear search over row Tags and does nothing when the item has no
        /// row.
        /// </summary>
        public void Remove(ItemInfo item)
        {
            var row = GetRow(item);
            if (row == null)
            {
                return;
            }

            itemsDataGrid.Rows.Remove(row);
        }

        /// <summary>
        /// After this call, TableStyle must be filled again and InitializeControl called before new
        /// items can be added.
        /// </summary>
        public void Reset()
        {
            this.TableStyle.Columns.Clear();
            itemsDataGrid.Columns.Clear();
            itemsDataGrid.Rows.Clear();
        }

        /// <summary>
        /// Every other row is deselected first, even when the item has no row. The current cell
        /// then moves to the same column in the target row, so with the cursor in column 2 of row
        /// 0, selecting the item of row 7 lands on row 7, column 2. The grid scrolls only when that
        /// row is off screen.
        /// </summary>
        public void SelectItem(ItemInfo item)
        {
            DataGridViewRow row = GetRow(item);

            foreach (DataGridViewRow candidate in itemsDataGrid.Rows.Cast<DataGridViewRow>()
                .Where(candidate => candidate != row))
            {
                candidate.Selected =false;
            }

            if (row == null)
            {
                return;
            }

            // Without a current row there is no column to keep, so only the deselection takes
            // effect.
            if (itemsDataGrid.CurrentRow == null)
            {
                return;
            }
            itemsDataGrid.CurrentCell = row.Cells[itemsDataGrid.CurrentRow.Cells.IndexOf(itemsDataGrid.CurrentCell)];
            if (!row.Displayed)
            {
                itemsDataGrid.FirstDisplayedScrollingRowIndex = row.Index;
            }
        }

        public void SetMultiSelect(  bool  value)
        {
            itemsDataGrid.MultiSelect = value;
        }

        /// <summary>
        /// Sets Expanded and row visibility on each item info.Childs() returns, but only the
        /// Expanded flag of info itself, whose own row stays as it is; Refresh repaints so the tree
        /// boxes show the new state.
        /// </summary>
        public void ShowHideTree(ItemInfo info, bool visible)
        {
            foreach(ItemInfo child in info.Childs())
            {
                child.Expanded     = visible;
                child.Row.Visible  = visible;
            }
            info.Expanded     = visible;
            Refresh();
        }

        /// <summary>
        /// Re-adds the items' existing row objects in the new order, so tags and cell values go
        /// with them, and puts the same cell back at the top so the view does not jump.
        /// </summary>
        public void UpdateOrder(IEnumerable<ItemInfo> items)
        {
            var first = itemsDataGrid.FirstDisplayedCell;
        
            itemsDataGrid.Rows.Clear();
            foreach (var item in items)
            {
                itemsDataGrid.Rows.Add(item.Row);
            }

            itemsDataGrid.FirstDisplayedCell = first;
        }

        /// <summary>
        /// Rows.Insert adds one blank row at index, so Rows[index] is the new row afterwards.
        /// </summary>
        private ItemInfo InsertItem(int index)
        {
            ItemInfo  item = new ItemInfo();

            itemsDataGrid.Rows.Insert(index, 1);
            var  row = itemsDataGrid.Rows[index];
            
            item.dataGrid = this;
            item.Row     = row;
            row.Tag      = item; 
        
            foreach(var column in TableStyle.Columns)
            {
                item.Fields.Add(new FieldInfo(item, row.Cells[column.Header]));
            }

            return item;
        }

        /// <summary>
        /// The Tag is the only link from a row to its item; GetRow, the edit handlers and all
        /// painting read it.
        /// </summary>
        private static void SetRowTreeInfo(DataGridViewRow row, ItemInfo info)
        {
            row.Tag = info;
        }

        /// <summary>
        /// Each choice object goes into the list unchanged; with no DisplayMember the cell shows
        /// its ToString text.
        /// </summary>
        private static DataGridViewColumn CreateComboBoxDataGridViewColumn(ColumnStyle column)
        {
            DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
            foreach (ColumnStyle.Choice choice in column.Choices)
            {
                col.Items.Add(choice);
            }

            return col;
        }

        /// <summary>
        /// Centers the check box in both the header and every cell created from the template.
        /// </summary>
        private static DataGridViewColumn CreateCheckBoxDataGridViewColumn(ColumnStyle column)
        {

            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
            {
                col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; 
                col.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter; 
            }

            return col;
        }

        /// <summary>
        /// Name is set to the header because AddItem and InsertItem find cells by it. MinimumWidth
        /// and FillWeight both take the style width, so extra space is shared in proportion to
        /// width: widths 100 and 50 in a 450 pixel grid become 300 and 150. Sorting is off so row
        /// order stays as UpdateOrder and the inserts set it.
        /// </summary>
        private DataGridViewColumn CreateDataGridViewColumn(ColumnStyle column)
        {
            DataGridViewColumn dataGridColumn = CreateSpecificDataGridViewColumn(column);

            dataGridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridColumn.HeaderText                 = column.Header;
            dataGridColumn.Name                       = column.Header;
            dataGridColumn.MinimumWidth               = column.Width;
            dataGridColumn.FillWeight                 = column.Width;

            dataGridColumn.ReadOnly                   = column.IsReadOnly;
            dataGridColumn.SortMode                   = DataGridViewColumnSortMode.NotSortable;
            dataGridColumn.ValueType                  = typeof(string);
            dataGridColumn.Visible                    = column.Visible;

            return dataGridColumn;
        }

        /// <summary>
        /// Maps each style column type to its builder; any other type gives null.
        /// </summary>
        private DataGridViewColumn CreateSpecificDataGridViewColumn(ColumnStyle column)
        {
            switch (column.Type)
            {
                case ColumnStyle.ColumnType.CheckBox:
                    return CreateCheckBoxDataGridViewColumn(column);
                case ColumnStyle.ColumnType.ComboBox:
                    return CreateComboBoxDataGridViewColumn(column);
                case ColumnStyle.ColumnType.TextBox:
                    return CreateTextBoxDataGridViewColumn(column);
                case ColumnStyle.ColumnType.TreeBox:
                    return CreateTreeBoxDataGridViewColumn(column);
                default:
                    return null;
            }
        }

        /// <summary>
        /// With wrapping on and AllCells row sizing, long text makes the row taller instead of
        /// being cut.
        /// </summary>
        private static DataGridViewColumn CreateTextBoxDataGridViewColumn(ColumnStyle column)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            if (column.WordWrap)
            {
                col.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            return col;
        }

        /// <summary>
        /// Builds the tree column, whose cells draw the hierarchy to the left of their text.
        /// </summary>
        private static DataGridViewColumn CreateTreeBoxDataGridViewColumn(ColumnStyle column)
        {
            DataGridViewTreeColumn col = new DataGridViewTreeColumn();
            if (column.WordWrap)
            {
                col.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            return col;
        }

        /// <summary>
        /// Skips header cells, untagged rows, and fields whose Editing flag is set. In all other
        /// cases the edit is cancelled unless DataBeginEdit returns true, so with no subscriber
        /// users cannot edit any cell; with several subscribers only the last handler's result
        /// counts.
        /// </summary>
        private void ItemsDataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            ItemInfo info = itemsDataGrid.Rows[e.RowIndex].Tag as ItemInfo;
            if (info == null)
            {
                return;
            }
            // Grid column index and field index are the same because InitializeControl adds the
            // grid columns in TableStyle order; user column reordering changes DisplayIndex, not
            // Index.
            int indexField = GetColumnIndex(e.ColumnIndex);
            
            if (indexField < 0)
            {
                return;
            }

            if (info.GetField(indexField).Editing)
            {
                return;
            }

            if (DataBeginEdit?.Invoke(info, indexField) != true)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Uses the same filters as CellBeginEdit, so values written while a field's Editing flag
        /// is set are not reported. For a ToUpper column the text is rewritten in upper case, with
        /// null taken as empty, before DataChanged fires with the item and field index.
        /// </summary>
        private void ItemsDataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            ItemInfo info = itemsDataGrid.Rows[e.RowIndex].Tag as ItemInfo;
            if (info == null)
            {
                return;
            }

            var indexField = GetColumnIndex(e.ColumnIndex);
            
            if (indexField < 0)
            {
                return;
            }

            if (info.GetField(indexField).Editing)
            {
                return;
            }

            if (TableStyle.Columns[indexField].ToUpper)
            {
                var text = info.GetField(indexField).Text ?? "";
                info.GetField(indexField).Text = text.ToUpper();
            }

            DataChanged?.Invoke(info, indexField);
        }

        /// <summary>
        /// Comment rows are drawn entirely by DrawComment; setting PaintParts to None and Handled
        /// to true stops the grid from painting their cells over the band.
        /// </summary>
        private void ItemsDataGrid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridViewRow row = itemsDataGrid.Rows[e.RowIndex];
            
            if (!((ItemInfo) row.Tag).IsComment)
            {
                return;
            }

            DrawComment(e.Graphics, row, e.RowBounds);
            e.PaintParts = DataGridViewPaintParts.None;
            e.Handled    = true;
        }

        /// <summary>
        /// The band width is the sum of the visible columns rather than the row bounds. The row is
        /// made read-only on every paint, so comment rows cannot be edited, and the text is drawn
        /// from the band's top-left corner.
        /// </summary>
        private void DrawComment(Graphics graphics, DataGridViewBand row, Rectangle rowBounds)
        {
            ItemInfo comment = (ItemInfo)row.Tag;
            Rectangle gridRowBounds = new Rectangle(rowBounds.X, rowBounds.Y, GetGridWidth(), rowBounds.Height);


            row.ReadOnly = true;
            using (Brush brush = new SolidBrush(Color.LightGray))
            {
                graphics.FillRectangle(brush, gridRowBounds);
            }
            using (Pen pen = new Pen(Color.Black))
            {
                graphics.DrawRectangle(pen, gridRowBounds);
            }
        
            graphics.DrawString(comment.Comment, GetFont(comment), Brushes.Black, gridRowBounds.Location);
        }
        
        /// <summary>
        /// Identity mapping from grid column index to field index; see the note in
        /// ItemsDataGrid_CellBeginEdit.
        /// </summary>
        private static int GetColumnIndex(int index)
        {
            return index;
        }

        /// <summary>
        /// Level 1 gives 12 point bold italic with a 30 pixel row, level 2 10 point bold italic
        /// with 25, and level 3 10 point bold with 20. Any other level keeps the Arial default font
        /// and leaves the row height as it is. The height is changed as a side effect of painting.
        /// </summary>
        private Font GetFont(ItemInfo item)
        {
            Font result = CommentFontDefault;
            var row    = GetRow(item);
            switch (item.CommentLevel)
            {
                case 1:
                    result     = CommentFontLevel1;
                    row.Height = 30;
                    break;
                case 2:
                    result     = CommentFontLevel2;
                    row.Height = 25;
                    break;
                case 3:
                    result     = CommentFontLevel3;
                    row.Height = 20;
                    break;
            }

            return result;
        }

        /// <summary>
        /// For example, with row headers hidden, as InitializeComponent sets them, and visible
        /// columns 120 and 80 wide, the result is 200.
        /// </summary>
        private int GetGridWidth()
        {
            int result = 0;
            if (itemsDataGrid.RowHeadersVisible)
            {
                result += itemsDataGrid.RowHeadersWidth;
            }

            var  cols = itemsDataGrid.Columns.Cast<DataGridViewColumn>();
            result += cols.Where(x => x.Visible).Sum(x => x.Width);
            return result;
        }

        /// <summary>
        /// Compares Tags by reference and returns null when no row holds the item.
        /// </summary>
        private DataGridViewRow GetRow(ItemInfo item)
        {
            return itemsDataGrid.Rows.Cast<DataGridViewRow>().FirstOrDefault(row => row.Tag == item);
        }

        #region Events consumed
        /// <summary>
        /// Stops the grid from throwing on data errors, such as a value that does not fit the cell;
        /// the error is dropped and nothing else happens.
        /// </summary>
        private void ItemsDataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }
        #endregion

        /// <summary>
        /// Created once in the constructor and shared by every comment row painted.
        /// </summary>
        private readonly Font CommentFontDefault;
        private readonly Font CommentFontLevel1;
        private readonly Font CommentFontLevel2;
        private readonly Font CommentFontLevel3;
        #region Component 

        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            DataGridViewCellStyle value = new DataGridViewCellStyle();
            itemsDataGrid = new DataGridView();
            ((ISupportInitialize)itemsDataGrid).BeginInit();
            SuspendLayout();
            // 
            // itemsDataGrid
            // 
            itemsDataGrid.AllowUserToAddRows = false;
            itemsDataGrid.AllowUserToDeleteRows = false;
            itemsDataGrid.AllowUserToOrderColumns = true;
            itemsDataGrid.AllowUserToResizeColumns = false;
            itemsDataGrid.AllowUserToResizeRows = false;
            value.BackColor = Color.FromArgb(250, 250, 250);
            itemsDataGrid.AlternatingRowsDefaultCellStyle = value;
            itemsDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            itemsDataGrid.Dock = DockStyle.Fill;
            itemsDataGrid.Location = new Point(0, 0);
            itemsDataGrid.MultiSelect = false;
            itemsDataGrid.Name = "itemsGrid";
            itemsDataGrid.RowHeadersVisible = false;
            itemsDataGrid.Size = new Size(393, 226);
            itemsDataGrid.TabIndex = 0;
            itemsDataGrid.CellValueChanged += ItemsDataGrid_CellValueChanged;
            itemsDataGrid.CellBeginEdit += ItemsDataGrid_CellBeginEdit;
            itemsDataGrid.DataError += ItemsDataGrid_DataError;
            itemsDataGrid.RowPrePaint += ItemsDataGrid_RowPrePaint;
            // 
            // DataGridControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(itemsDataGrid);
            Name = "DataGridControl";
            Size = new Size(393, 226);
            ((ISupportInitialize)itemsDataGrid).EndInit();
            ResumeLayout(false);
        }
        /// <summary>
        /// Internal, so other code in the assembly can reach the grid directly.
        /// </summary>
        internal DataGridView itemsDataGrid;
        #endregion

        /// <summary>
        /// Return true to let the edit start; any other result, or no handler, cancels it.
        /// </summary>
        public delegate bool DataBeginEditEventHandler(ItemInfo item, int indexField);
        public delegate void DataChangedEventHandler(ItemInfo item, int indexField);
    }
}
