/*
 * WinForms tab control that fills its parent and adds one page per platform-neutral control.
 */
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal class TabView : QWF.TabControl, Windows.TabView.ITabView
{
    public TabView() => Dock = QWF.DockStyle.Fill;

    public void AddPage(string title, Windows.Control control)
    {
        // Each call appends a new page titled with the given text that holds the unwrapped
        // WinForms control.
        var page = new QWF.TabPage(title);
        page.Controls.Add(control.GetWinFormControl());
        TabPages.Add(page);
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
