namespace Foundation
{
    /// <summary>
    /// Raised after a value, list or state has changed.
    /// </summary>
    public delegate void ChangeHandler();
}
