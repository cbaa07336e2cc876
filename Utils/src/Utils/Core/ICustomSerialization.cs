using System.Xml;

namespace Utils.Core
{
    /// <summary>
    /// An object that saves and loads its own content in its XML element instead of field by
    /// field.
    /// </summary>
    public interface ICustomSerialization
    {
        void Save(ISerializer serializer, XmlElement xmlElement);

        void Load(ISerializer serializer, XmlElement xmlElement);
    }
}
