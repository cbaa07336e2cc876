namespace Tortatia.MoParts
{
    /// <summary>
    /// A part made of other parts, each placed by a PartReference.
    /// </summary>
    public interface IPartAssembly : IPart
    {
        void Add(PartReference PartReference);
    }
}
