/*
 * WinForms grid behind the IGrid contract: read-only, full-row selection, rows growing to wrapped
 * text, and alternating light gray rows. Each row carries a tag, and Value reads and writes the
 * Value of the IChoice in the current row's tag.
 */
using System.Drawing;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal class Grid : QWF.DataGridView, Windows.Grid.IGrid
{
    public object Value
    {
        // With no current row the getter returns null; otherwise it expects the row's tag to be an
        // IChoice.
        get => CurrentRow == null ? default : (CurrentRow.Tag as IChoice).Value;
        set
        {
            // Every row is checked, so when several tags match, the last matching row becomes
            // current.
            foreach (QWF.DataGridViewRow row in Rows)
                if ((row.Tag as IChoice).Value.Equals(value))
                    CurrentCell = row.Cells[0];
        }
    }

    public event ChangeHandler ValueChanged;

    public Grid()
    {
        Dock = QWF.DockStyle.Fill;

        // Without this the grid would show an empty row for new entries at the bottom.
        AllowUserToAddRows = false;
        ReadOnly = true;
        AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 240, 240);
        SelectionMode = QWF.DataGridViewSelectionMode.FullRowSelect;
        AutoSizeRowsMode = QWF.DataGridViewAutoSizeRowsMode.AllCells;
        DefaultCellStyle.WrapMode = QWF.DataGridViewTriState.True;

        // Any selection change, including one made by setting Value, is reported as ValueChanged.
        SelectionChanged += (s, e) => ValueChanged?.Invoke();
    }

    #region IGrid

    public void AddColumn(string title)
    {
        Columns.Add(title, title);
        // Every call sets the first column back to 200 pixels; columns added later keep their
        // default width.
        Columns[0].Width = 200;
    }

    public void AddItem(object tag, params object[] values)
    {
        int r = Rows.Add(values);
        // The tag is stored on the new row so Value can map the selection back to it.
        Rows[r].Tag = tag;
    }

    #endregion IGrid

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
