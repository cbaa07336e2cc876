/*
 * WinForms table panel that places platform-neutral controls in a grid. AddCell and AddLine move a
 * cursor of current column and row; UpdateMaxColumnRow keeps ColumnCount and RowCount ahead of
 * that cursor and keeps the style lists longer still, so the next cell always exists and SetRow or
 * SetColumn style calls find an entry. GrowStyle is FixedSize, so the panel adds no rows or
 * columns on its own. SetColumnRow sets the counts directly without touching the cursor.
 */
using System;
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal sealed class TableLayout : QWF.TableLayoutPanel, Windows.TableLayout.ITableLayout
{
    public new int Padding
    {
        // One value applies to all four sides.
        set => base.Padding = new (value);
    }

    public TableLayout()
    {
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        Dock = QWF.DockStyle.Fill;
        Padding = 5;
        RowStyles.Clear();
        ColumnStyles.Clear();
        // Called with the cursor at 0,0, this gives one column and two rows, with two column
        // styles and three row styles.
        UpdateMaxColumnRow();
    }

    /// <summary>
    /// The style lists are rebuilt with default entries, exactly one per column and row. The cursor
    /// and the maxima are left unchanged, so a later AddCell or AddLine sets ColumnCount and
    /// RowCount back from maxColumn and maxRow.
    /// </summary>
    public void SetColumnRow(int columnCount, int rowCount)
    {
        ColumnCount = columnCount;
        RowCount = rowCount;
        GrowStyle = QWF.TableLayoutPanelGrowStyle.FixedSize;

        RowStyles.Clear();

        for (int r = 0; r < RowCount; r++)
            RowStyles.Add(new RowStyle());

        ColumnStyles.Clear();

        for (int c = 0; c < ColumnCount; c++)
            ColumnStyles.Add(new ColumnStyle());
    }

    /// <summary>
    /// Only the controls are removed; counts, styles and the cursor stay as they are.
    /// </summary>
    public void Clear() => Controls.Clear();

    public void AddControl(Control control) => Controls.Add(control.GetWinFormControl());

    /// <summary>
    /// The WinForms control gets its position; TableLayoutPanel.SetColumn keeps it even if the
    /// control has not been added yet.
    /// </summary>
    public void SetColumn(Control control, int columnIndex) => SetColumn(control.GetWinFormControl(), columnIndex);

    public void SetColumnSpan(Control control, int columnSpan) => SetColumnSpan(control.GetWinFormControl(), columnSpan);

    public void SetRow(Control control, int rowIndex) => SetRow(control.GetWinFormControl(), rowIndex);

    public void SetRowSpan(Control control, int rowSpan) => SetRowSpan(control.GetWinFormControl(), rowSpan);

    /// <summary>
    /// The index must already exist in RowStyles. Absolute gives a height in pixels; Percent shares
    /// the remaining height between rows in proportion.
    /// </summary>
    public void SetRowFixe(int rowIndex, int size) => RowStyles[rowIndex] = new RowStyle(SizeType.Absolute, size);

    public void SetRowPercent(int rowIndex, int percent) => RowStyles[rowIndex] = new RowStyle(SizeType.Percent, percent);

    public void SetRowAutoSize(int rowIndex) => RowStyles[rowIndex] = new RowStyle(SizeType.AutoSize);

    public void SetColumnFixe(int columnIndex, int size) => ColumnStyles[columnIndex] = new ColumnStyle(SizeType.Absolute, size);

    public void SetColumnPercent(int columnIndex, int percent) => ColumnStyles[columnIndex] = new ColumnStyle(SizeType.Percent, percent);

    public void SetColumnAutoSize(int columnIndex) => ColumnStyles[columnIndex] = new ColumnStyle(SizeType.AutoSize);

    /// <summary>
    /// Cursor for the next cell, plus the highest column and row counts reached so far.
    /// </summary>
    int currentColumn;
    int currentRow;
    int maxColumn;
    int maxRow;

    /// <summary>
    /// Leaves the cell at the cursor empty and moves one column right.
    /// </summary>
    public void AddCell()
    {
        currentColumn++;
        UpdateMaxColumnRow();
    }

    public void AddCell(Control control)
    {
        // The position is set before the control is added, so it lands in the cursor's cell. For
        // AddCell(a), AddCell(b), AddLine(), AddCell(c): a goes to column 0 row 0, b to column 1
        // row 0, c to column 0 row 1.
        SetColumn(control, currentColumn);
        SetRow(control, currentRow);
        AddControl(control);
        currentColumn++;
        UpdateMaxColumnRow();
    }

    public void AddLine()
    {
        // A new line starts at column 0 of the next row.
        currentColumn = 0;
        currentRow++;
        UpdateMaxColumnRow();
    }

    private void UpdateMaxColumnRow()
    {
        // The column count stays at least one past the cursor: after two AddCell calls the cursor
        // is at column 2 and ColumnCount is 3.
        maxColumn = Math.Max(maxColumn, currentColumn + 1);
        // The row count stays two past the current row, so one row below it is always present:
        // with the cursor in row 1, RowCount is 3.
        maxRow = Math.Max(maxRow, currentRow + 2);
        // Each list is filled until it holds one more style than the count. A negative difference
        // skips its loop.
        var incColumn = maxColumn - ColumnStyles.Count + 1;
        var incRow = maxRow - RowStyles.Count + 1;
        ColumnCount = maxColumn;
        RowCount = maxRow;
        GrowStyle = QWF.TableLayoutPanelGrowStyle.FixedSize;

        for (int i = 0; i < incColumn; i++)
            ColumnStyles.Add(new ColumnStyle());

        for (int j = 0; j < incRow; j++)
            RowStyles.Add(new RowStyle());
    }

    #region IControl

    bool Control.IControl.Visible
    {
        get => Visible;
        set => Visible = value;
    }

    bool Control.IControl.Enabled
    {
        get => Enabled;
        set => Enabled = value;
    }

    #endregion IControl
}
