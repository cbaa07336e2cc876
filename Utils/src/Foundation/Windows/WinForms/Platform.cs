/*
 * WinForms platform: creates the concrete WinForms control for each handler interface and shows
 * message boxes for information and yes-or-no questions.
 */
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

public class Platform : Windows.Platform.IPlatform
{
    public T CreateHandler<T>() where T : class
    {
        // T must equal the interface type exactly; a derived or unrelated type falls through every
        // check.
        if (typeof(T) == typeof(Windows.Button.IButton))
            return new Button() as T;

        if (typeof(T) == typeof(Windows.RadioButton.IRadioButton))
            return new WinForms.RadioButton() as T;

        // The object initializer runs after the constructor, so these top-left alignments replace
        // the check box defaults.
        if (typeof(T) == typeof(Windows.CheckBox.ICheckBox))
            return new WinForms.CheckBox()
            {
                CheckAlign = System.Drawing.ContentAlignment.TopLeft,
                TextAlign = System.Drawing.ContentAlignment.TopLeft
            }
                as T;

        if (typeof(T) == typeof(Windows.ComboBox.IComboBox))
            return new WinForms.ComboBox() as T;

        if (typeof(T) == typeof(Windows.Grid.IGrid))
            return new Grid() as T;

        if (typeof(T) == typeof(Windows.GroupBox.IGroupBox))
            return new WinForms.GroupBox() as T;

        if (typeof(T) == typeof(Windows.Label.ILabel))
            return new WinForms.Label() as T;

        if (typeof(T) == typeof(Windows.TextBox.ITextBox))
            return new WinForms.TextBox() as T;

        if (typeof(T) == typeof(Windows.Picture.IPicture))
            return new WinForms.Picture() as T;

        if (typeof(T) == typeof(Windows.TableLayout.ITableLayout))
            return new WinForms.TableLayout() as T;

        if (typeof(T) == typeof(Windows.TabView.ITabView))
            return new WinForms.TabView() as T;

        if (typeof(T) == typeof(Windows.Window.IWindow))
            return new WinForms.Window() as T;

        // Any other T gives null.
        return default;
    }

    public void ShowInformation(string text) => ShowInformation(text, "Information");

    public void ShowInformation(string text, string caption) => MessageBox
        .Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

    public bool YesNo(string message) => YesNo(message, "Question");

    /// <summary>
    /// Only the Yes button gives true; No gives false.
    /// </summary>
    public bool YesNo(string message, string caption) => MessageBox
        .Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
}
