/*
 * WinForms button behind the IButton contract: it fills its parent cell, sizes itself to its text,
 * and turns each WinForms Click into a Clicked call with no arguments.
 */
using System;
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal sealed class Button : QWF.Button, Windows.Button.IButton
{
    public event ClickHandler Clicked;

    public Button()
    {
        Dock = DockStyle.Fill;
        AutoSize = true;
        // GrowAndShrink lets the button become smaller than its initial size as well as larger.
        AutoSizeMode = AutoSizeMode.GrowAndShrink;

        Click += ButtonClicked;
    }

    private void ButtonClicked(object sender, EventArgs args) => Clicked?.Invoke();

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
