/*
 * WinForms label behind the ILabel contract. It adds write-only setters that turn simple values
 * into WinForms font, border, colour and padding settings, and it fills its cell with text aligned
 * middle left.
 */
using System.Drawing;
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal sealed class Label : QWF.Label, Windows.Label.ILabel
{
    public bool FontBold
    {
        // A new Font is built from the current one, so the family and size stay the same.
        set => Font = new Font(Font, value ? FontStyle.Bold : FontStyle.Regular);
    }

    public int FontSize
    {
        // This Font constructor uses regular style, which drops a bold setting made earlier; set
        // FontSize before FontBold.
        set => Font = new Font(Font.FontFamily, value);
    }

    public new Color BackColor
    {
        set => base.BackColor = value;
    }

    public bool HasBorder
    {
        set => BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None;
    }

    /// <summary>
    /// One value applies to all four sides: 4 gives a padding of 4, 4, 4, 4.
    /// </summary>
    public new int Padding
    {
        set => base.Padding = new Padding(value);
    }

    public new string Text
    {
        set => base.Text = value;
        get => base.Text;
    }

    public Label()
    {
        Dock = DockStyle.Fill;
        AutoSize = true;
        TextAlign = ContentAlignment.MiddleLeft;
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
