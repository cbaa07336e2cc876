namespace Utils.Core
{
    /// <summary>
    /// An object that decides itself whether another value is equal to it.
    /// </summary>
    public interface ICustomObject
    {
        bool IsEqual(object value);
    }
}
