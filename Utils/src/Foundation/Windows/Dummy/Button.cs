/*
 * Windowless button that only stores the values assigned to it and draws nothing; Clicked is
 * raised only when a derived class calls Touch.
 */
using System.Drawing;
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.Dummy;

internal class Button : Windows.Button.IButton
{
    public ContentAlignment TextAlign { get; set; }
    public Size MinimumSize { get; set; }
    public string Text { get; set; }
    public bool Visible { get; set; }
    public bool Enabled { get; set; }

    public event ClickHandler Clicked;

    public Button()
    { }

    protected void Touch() => Clicked?.Invoke();
}
