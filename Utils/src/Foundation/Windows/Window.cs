/*
 * Platform-neutral window that passes every property and call to a handler made by the current
 * platform when the window is constructed. With the WinForms platform the handler is a WinForms
 * form, and Show blocks until the window closes.
 */
using System.Drawing;

namespace Foundation.Windows;

public class Window : Control, Window.IWindow
{
    /// <summary>
    /// Contract a platform's window handler must fulfil; the public members of Window call only
    /// these.
    /// </summary>
    internal interface IWindow : Control.IControl
    {
        string Title { get; set; }
        Icon Icon { get; set; }
        bool MinimizeBox { get; set; }
        bool MaximizeBox { get; set; }
        bool CanResize { get; set; }

        void AddControl(Control control);
        void Close();
        void SetSize(int width, int height);
        void Show();
    }

    public string Title
    {
        get => Handler.Title;
        set => Handler.Title = value;
    }

    public Icon Icon
    {
        get => Handler.Icon;
        set => Handler.Icon = value;
    }

    public bool MinimizeBox
    {
        get => Handler.MinimizeBox;
        set => Handler.MinimizeBox = value;
    }

    public bool MaximizeBox
    {
        get => Handler.MaximizeBox;
        set => Handler.MaximizeBox = value;
    }

    public bool CanResize
    {
        get => Handler.CanResize;
        set => Handler.CanResize = value;
    }

    /// <summary>
    /// Visible, Enabled and MinimumSize are read and written on the handler; the window holds no
    /// state of its own.
    /// </summary>
    public override bool Visible
    {
        set => Handler.Visible = value;
        get => Handler.Visible;
    }

    public override bool Enabled
    {
        set => Handler.Enabled = value;
        get => Handler.Enabled;
    }

    public override Size MinimumSize
    {
        set => Handler.MinimumSize = value;
        get => Handler.MinimumSize;
    }

    /// <summary>
    /// Set once in the constructor; every member uses it, so it must not be null.
    /// </summary>
    internal IWindow Handler { get; }

    /// <summary>
    /// The WinForms platform returns null for a type it does not map, so a platform must provide an
    /// IWindow handler before a window is created.
    /// </summary>
    public Window() => Handler = Platform.Instance.CreateHandler<IWindow>();

    public void AddControl(Control control)
    {
        // The handler turns the wrapper into its platform control before adding it.
        Handler.AddControl(control);
    }

    public void Close()
    {
        Handler.Close();
    }

    public void SetSize(int width, int height) => Handler.SetSize(width, height);

    public void Show()
    {
        // With the WinForms handler this call is modal and returns only after Close or the user
        // closes the window.
        Handler.Show();
    }
}
