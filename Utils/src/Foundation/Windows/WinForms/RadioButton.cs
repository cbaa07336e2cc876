/*
 * WinForms radio button that fills its cell, sizes to its text, and maps Checked, Visible and
 * Enabled onto the inherited properties through the interfaces.
 */
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal class RadioButton : QWF.RadioButton, Windows.RadioButton.IRadioButton
{
    public RadioButton()
    {
        Dock = DockStyle.Fill;
        AutoSize = true;
    }

    #region IRadioButton

    /// <summary>
    /// The explicit implementation exposes the inherited Checked through the IRadioButton contract.
    /// </summary>
    bool Windows.RadioButton.IRadioButton.Checked
    {
        get => Checked;
        set => Checked = value;
    }

    #endregion IRadioButton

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
