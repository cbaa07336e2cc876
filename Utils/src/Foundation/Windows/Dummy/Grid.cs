/*
 * Windowless grid that keeps Value and the visibility flags; columns and rows passed to it are
 * dropped, and ValueChanged fires only through Touch.
 */
using System.Drawing;

namespace Foundation.Windows.Dummy;

internal class Grid : Windows.Grid.IGrid
{
    public event ChangeHandler ValueChanged;

    public Size MinimumSize { get; set; }
    public object Value { get; set; }
    public bool Visible { get; set; }
    public bool Enabled { get; set; }

    public void AddColumn(string title)
    { }

    public void AddItem(object tag, params object[] values)
    { }

    protected void Touch() => ValueChanged?.Invoke();
}
