namespace Utils.UI
{
    /// <summary>
    /// Marks a control that edits an option of a system.
    /// </summary>
    public interface IOptionUI
    {
    }
}
