namespace Foundation.Windows
{
    /// <summary>
    /// Raised when a button is clicked.
    /// </summary>
    public delegate void ClickHandler();
}
