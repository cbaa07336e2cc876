/*
 * Windowless label that keeps every assigned value and draws nothing.
 */
using System.Drawing;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.Dummy;

internal sealed class Label : Windows.Label.ILabel
{
    public ContentAlignment TextAlign { get; set; }
    public Size MinimumSize { get; set; }
    /// <summary>
    /// These style settings have private getters, so callers can assign them but only this class
    /// could read them back.
    /// </summary>
    public Color BackColor { private get; set; }
    public bool HasBorder { private get; set; }
    public int Padding { private get; set; }
    public bool FontBold { private get; set; }
    public int FontSize { private get; set; }
    public string Text { get; set; }
    public bool Visible { get; set; }
    public bool Enabled { get; set; }

    public Label()
    { }
}
