namespace Foundation.Windows
{
    /// <summary>
    /// The button that closed a UIService message box.
    /// </summary>
    public enum UIServiceResult
    {
        OK,
        Cancel,
        Yes,
        No
    }
}
