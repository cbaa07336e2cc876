/*
 * WinForms form behind the IWindow contract. It opens centred with a fixed dialog border, maps
 * Title to the form text and CanResize to the border style, and shows itself modally.
 */
using System.Drawing;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal class Window : QWF.Form, Windows.Window.IWindow
{
    public string Title
    {
        get => base.Text;
        set => base.Text = value;
    }

    public bool CanResize
    {
        // Only the two sizable border styles count as resizable.
        get => FormBorderStyle == QWF.FormBorderStyle.Sizable || FormBorderStyle == QWF.FormBorderStyle.SizableToolWindow;
        // False gives FixedDialog; true gives Sizable. After setting either, the getter returns
        // the same value.
        set => FormBorderStyle = value ? QWF.FormBorderStyle.Sizable : QWF.FormBorderStyle.FixedDialog;
    }

    public Window()
    {
        StartPosition = QWF.FormStartPosition.CenterScreen;
        CanResize = false;
    }

    /// <summary>
    /// ShowDialog makes the window modal: the call returns only after the window is closed.
    /// </summary>
    public new void Show() => ShowDialog();

    public new void AddControl(Windows.Control control) => Controls.Add(control.GetWinFormControl());

    /// <summary>
    /// Width and height are the outer size of the form, borders and title bar included.
    /// </summary>
    public void SetSize(int width, int height) => Size = new Size(width, height);

    #region IWindow

    Icon Windows.Window.IWindow.Icon { get => Icon; set => Icon = value; }

    bool Windows.Window.IWindow.MinimizeBox { get => MinimizeBox; set => MinimizeBox = value; }

    bool Windows.Window.IWindow.MaximizeBox { get => MaximizeBox; set => MaximizeBox = value; }

    void Windows.Window.IWindow.Close() => Close();

    #endregion IWindow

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
