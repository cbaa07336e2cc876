/*
 * Windowless group box that stores its text and flags; AddControl keeps nothing.
 */
using System.Drawing;

namespace Foundation.Windows.Dummy;

internal sealed class GroupBox : Windows.GroupBox.IGroupBox
{
    public Size MinimumSize { get; set; }
    public string Text { get; set; }

    public bool Visible { get; set; }
    public bool Enabled { get; set; }

    public void AddControl(Control control)
    { }
}
