/*
 * WinForms check box behind the ICheckBox contract: it fills its cell, sizes to its text, and
 * raises ValueChanged on every WinForms CheckedChanged; Checked, Visible and Enabled map onto the
 * inherited properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal class CheckBox : QWF.CheckBox, Windows.CheckBox.ICheckBox
{
    /// <summary>
    /// Reading Custom always gives false; setting true switches to a flat, light blue, undocked box
    /// with the check mark centred, and setting false leaves the current look as it is.
    /// </summary>
    public bool Custom
    {
        get => false;
        set
        {
            if (!value)
                return;

            Dock = DockStyle.None;
            FlatStyle = FlatStyle.Flat;
            BackColor = Color.LightBlue;
            CheckAlign = ContentAlignment.MiddleCenter;
        }
    }

    public event ChangeHandler ValueChanged;

    public CheckBox()
    {
        Dock = DockStyle.Fill;
        AutoSize = true;

        // CheckedChanged fires for changes made in code as well as by the user, so both reach
        // ValueChanged.
        CheckedChanged += CheckBoxChanged;
    }

    #region Events

    private void CheckBoxChanged(object sender, EventArgs args) => ValueChanged?.Invoke();

    #endregion Events

    #region ICheckBox

    bool Windows.CheckBox.ICheckBox.Checked
    {
        get => Checked;
        set => Checked = value;
    }

    #endregion ICheckBox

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
