/*
 * TableLayout is a grid facade that forwards every layout call unchanged to a platform handler
 * from Platform.Instance: sizing the grid, its columns and rows, and placing, spanning and adding
 * controls. The helpers in TableLayoutExtension drive it in a fixed order: set the column and row
 * counts, then set each control's column, row and spans before AddControl. The constructor that
 * takes rows runs that whole sequence through SetContent.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public class TableLayout : Control, TableLayout.ITableLayout
    {
        internal ITableLayout Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public override System.Drawing.Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }

        /// <summary>
        /// Write-only: the handler interface gives no getter.
        /// </summary>
        public int Padding { set => Handler.Padding = value; }

        public TableLayout()
        {
            Handler = Platform.Instance.CreateHandler<ITableLayout>();
        }

        /// <summary>
        /// SetContent clears the layout, sizes it to the longest row and the row count, and places
        /// each control in its cell; an empty list makes its Max call throw.
        /// </summary>
        public TableLayout(ListOfList<Control> items)
            : this()
        {
            this.SetContent(items);
        }

        public void AddCell()
        {
            Handler.AddCell();
        }

        public void AddCell(Control control)
        {
            Handler.AddCell(control);
        }

        /// <summary>
        /// The helpers set a control's column, row and spans before calling this.
        /// </summary>
        public void AddControl(Control control)
        {
            Handler.AddControl(control);
        }

        public void AddLine()
        {
            Handler.AddLine();
        }

        /// <summary>
        /// Among the helpers only SetContent calls this, so the Add helpers append to existing
        /// content.
        /// </summary>
        public void Clear()
        {
            Handler.Clear();
        }

        /// <summary>
        /// Column and row indices count from zero, as the helpers pass them.
        /// </summary>
        public void SetColumn(Control control, int columnIndex)
        {
            Handler.SetColumn(control, columnIndex);
        }

        public void SetColumnAutoSize(int columnIndex)
        {
            Handler.SetColumnAutoSize(columnIndex);
        }

        /// <summary>
        /// The Fixe, Percent and AutoSize setters each choose one sizing mode for a single column;
        /// the row setters below mirror them.
        /// </summary>
        public void SetColumnFixe(int columnIndex, int size)
        {
            Handler.SetColumnFixe(columnIndex, size);
        }

        public void SetColumnPercent(int columnIndex, int percent)
        {
            Handler.SetColumnPercent(columnIndex, percent);
        }

        /// <summary>
        /// Sets both counts in one call; the Add helpers call it before placing controls and
        /// include their extra empty column and row here.
        /// </summary>
        public void SetColumnRow(int columnCount, int rowCount)
        {
            Handler.SetColumnRow(columnCount, rowCount);
        }

        public void SetColumnSpan(Control control, int columnSpan)
        {
            Handler.SetColumnSpan(control, columnSpan);
        }

        public void SetRow(Control control, int rowIndex)
        {
            Handler.SetRow(control, rowIndex);
        }

        public void SetRowAutoSize(int rowIndex)
        {
            Handler.SetRowAutoSize(rowIndex);
        }

        public void SetRowFixe(int rowIndex, int size)
        {
            Handler.SetRowFixe(rowIndex, size);
        }

        public void SetRowPercent(int rowIndex, int percent)
        {
            Handler.SetRowPercent(rowIndex, percent);
        }

        public void SetRowSpan(Control control, int rowSpan)
        {
            Handler.SetRowSpan(control, rowSpan);
        }

        internal interface ITableLayout : IControl
        {
            int Padding { set; }
            void AddCell();
            void AddCell(Control control);
            void AddControl(Control control);
            void AddLine();
            void Clear();
            void SetColumn(Control control, int columnIndex);
            void SetColumnAutoSize(int columnIndex);
            void SetColumnFixe(int columnIndex, int size);
            void SetColumnPercent(int columnIndex, int percent);
            void SetColumnRow(int columnCount, int rowCount);
            void SetColumnSpan(Control control, int columnSpan);
            void SetRow(Control control, int rowIndex);
            void SetRowAutoSize(int rowIndex);
            void SetRowFixe(int rowIndex, int size);
            void SetRowPercent(int rowIndex, int percent);
            void SetRowSpan(Control control, int rowSpan);
        }
    }
}
