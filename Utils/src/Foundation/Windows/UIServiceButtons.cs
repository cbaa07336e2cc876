namespace Foundation.Windows
{
    /// <summary>
    /// Buttons of a UIService message box.
    /// </summary>
    public enum UIServiceButtons
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel
    }
}
