namespace Tortatia.Products.Shared
{
    /// <summary>
    /// A product placed in a room through an ExtensionSystem, which hands itself back to the
    /// product when it opens.
    /// </summary>
    public interface IExtensionProduct
    {
        ExtensionSystem ExtensionSystem { get; set; }
    }
}
