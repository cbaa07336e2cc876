/*
 * Converts a platform-neutral Windows control into the WinForms control that backs it, so WinForms
 * containers can add it to their Controls collections.
 */
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal static class Extension
{
    public static QWF.Control GetWinFormControl(this Windows.Control control)
    {
        // Each wrapper type is matched to its Handler and cast with as; a handler of another class
        // gives null, and any type not listed also gives null.
        QWF.Control winControl = control switch
        {
            Windows.Button button => button.Handler as WinForms.Button,
            Windows.RadioButton button => button.Handler as WinForms.RadioButton,
            Windows.CheckBox check => check.Handler as WinForms.CheckBox,
            Windows.ComboBox box => box.Handler as WinForms.ComboBox,
            Windows.Grid grid => grid.Handler as WinForms.Grid,
            Windows.GroupBox box => box.Handler as WinForms.GroupBox,
            Windows.Label label => label.Handler as WinForms.Label,
            Windows.TextBox box => box.Handler as WinForms.TextBox,
            Windows.Picture picture => picture.Handler as WinForms.Picture,
            Windows.TableLayout layout => layout.Handler as WinForms.TableLayout,
            Windows.TabView tabView => tabView.Handler as WinForms.TabView,
            Windows.Window window => window.Handler as WinForms.Window,

            _ => null
        };
        return winControl;
    }
}
