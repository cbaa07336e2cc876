/*
 * Windowless check box that keeps its properties in plain auto-properties; ValueChanged fires only
 * when a derived class calls Touch, never on a Checked change.
 */
using System.Drawing;

namespace Foundation.Windows.Dummy;

internal class CheckBox : Windows.CheckBox.ICheckBox
{
    public event ChangeHandler ValueChanged;

    public Size MinimumSize { get; set; }
    public string Text { get; set; }
    public bool Checked { get; set; }
    public bool Custom { get; set; }
    public bool Visible { get; set; }
    public bool Enabled { get; set; }

    protected void Touch() => ValueChanged?.Invoke();
}
