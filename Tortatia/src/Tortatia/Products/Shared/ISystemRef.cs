namespace Tortatia.Products.Shared
{
    /// <summary>
    /// The drawing object that holds a system in a room (SystemRef), as the system sees it: its
    /// name in the project and the number of identical systems it stands for.
    /// </summary>
    public interface ISystemRef
    {
        void AttachSystem(CoreSystem aSystem);

        int GetCount();

        void SetCount(int count);

        string GetGlobalName();

        Annotations GetAnnotations();
    }
}
