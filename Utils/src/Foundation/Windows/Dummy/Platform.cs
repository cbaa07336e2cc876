/*
 * Creates control handlers by requested interface type, discards information messages and answers
 * every yes/no question false, so nothing is ever shown or awaited.
 */
namespace Foundation.Windows.Dummy;

public class Platform : Foundation.Windows.Platform.IPlatform
{
    /// <summary>
    /// Like the Windows Forms platform, gives null for an unknown interface.
    /// </summary>
    public T CreateHandler<T>() where T : class
    {
        // Each test is an exact type match, so asking for an interface that merely derives from
        // one of these falls through to null; a match builds a new instance on every call.
        if (typeof(T) == typeof(Windows.Button.IButton))
            return new Button() as T;

        // Some handlers come from the WinForms namespace. The as cast yields null if the created
        // object does not implement T.
        if (typeof(T) == typeof(RadioButton.IRadioButton))
            return new WinForms.RadioButton() as T;

        if (typeof(T) == typeof(Windows.CheckBox.ICheckBox))
            return new CheckBox() as T;

        if (typeof(T) == typeof(Windows.ComboBox.IComboBox))
            return new ComboBox() as T;

        if (typeof(T) == typeof(Windows.Grid.IGrid))
            return new Grid() as T;

        if (typeof(T) == typeof(Windows.GroupBox.IGroupBox))
            return new GroupBox() as T;

        if (typeof(T) == typeof(Windows.Label.ILabel))
            return new Label() as T;

        if (typeof(T) == typeof(TextBox.ITextBox))
            return new WinForms.TextBox() as T;

        if (typeof(T) == typeof(Windows.Picture.IPicture))
            return new Picture() as T;

        if (typeof(T) == typeof(TableLayout.ITableLayout))
            return new WinForms.TableLayout() as T;

        if (typeof(T) == typeof(TabView.ITabView))
            return new WinForms.TabView() as T;

        if (typeof(T) == typeof(Window.IWindow))
            return new WinForms.Window() as T;

        // With T constrained to class, this returns null.
        return default;
    }

    /// <summary>
    /// Both overloads ignore the text and the caption.
    /// </summary>
    public void ShowInformation(string text)
    { }

    public void ShowInformation(string text, string caption)
    { }

    /// <summary>
    /// Every question is answered no without prompting.
    /// </summary>
    public bool YesNo(string message) => false;

    /// <summary>
    /// The captioned overload also answers false.
    /// </summary>
    public bool YesNo(string message, string caption) => false;
}
