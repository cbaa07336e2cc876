namespace Tortatia.Products.Shared
{
    /// <summary>
    /// A view model value of any type that can be copied and take another one's value.
    /// </summary>
    public interface IDataViewModel
    {
        object Clone();

        void CopyValue(object source);
    }
}
