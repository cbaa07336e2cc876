/*
 * WinForms text box behind the ITextBox contract. It forwards each WinForms text change to its own
 * TextChanged event and adds write-only setters for font, colour and padding.
 */
using System;
using System.Drawing;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal sealed class TextBox : QWF.TextBox, Windows.TextBox.ITextBox
{
    public bool FontBold
    {
        set => Font = new Font(Font, value ? FontStyle.Bold : FontStyle.Regular);
    }

    public int FontSize
    {
        // This Font constructor uses regular style, which drops a bold setting made earlier; set
        // FontSize before FontBold.
        set => Font = new Font(Font.FontFamily, value);
    }

    public new System.Drawing.Color BackColor
    {
        set => base.BackColor = value;
    }

    public new int Padding
    {
        set => base.Padding = new (value);
    }

    public new string Text
    {
        set => base.Text = value;
        get => base.Text;
    }

    /// <summary>
    /// The WinForms text box aligns with HorizontalAlignment, not ContentAlignment, so this value
    /// is kept in its own field and is not passed to the control.
    /// </summary>
    System.Drawing.ContentAlignment Windows.TextBox.ITextBox.TextAlign { get; set; }


    public TextBox()
    {
        // The new TextChanged hides the inherited event, so base is named to subscribe to the
        // WinForms one; every text change, including one from code, is forwarded.
        base.TextChanged += (object sender, EventArgs args) => TextChanged?.Invoke();
        Dock = QWF.DockStyle.Fill;
        AutoSize = true;
    }

    public event ChangeHandler TextChanged;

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
