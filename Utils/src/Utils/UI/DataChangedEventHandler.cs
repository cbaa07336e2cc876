namespace Utils.UI
{
    /// <summary>
    /// Raised by an editing control when the data it shows has changed.
    /// </summary>
    public delegate void DataChangedEventHandler();
}
