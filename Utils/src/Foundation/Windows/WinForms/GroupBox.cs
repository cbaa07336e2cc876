/*
 * WinForms group box that fills its cell, grows to its content, and accepts platform-neutral
 * controls by unwrapping them to their WinForms controls.
 */
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal sealed class GroupBox : QWF.GroupBox, Windows.GroupBox.IGroupBox
{
    public GroupBox()
    {
        Dock = QWF.DockStyle.Fill;
        AutoSize = true;
    }

    /// <summary>
    /// GetWinFormControl gives the WinForms control behind the wrapper; it is null when the wrapper
    /// has no WinForms handler.
    /// </summary>
    public void AddControl(Windows.Control control) => Controls.Add(control.GetWinFormControl());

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
