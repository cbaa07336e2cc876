using System;
using System.Xml;

namespace Utils.Core
{
    /// <summary>
    /// The XML serializer as seen by objects that write their own content.
    /// </summary>
    public interface ISerializer
    {
        XmlElement SaveElement(object item);

        object LoadElement(XmlElement element);

        void SaveSubElement(XmlElement parent, string name, object item, Type type);

        object LoadSubElement(XmlElement parent, string name, Type type);
    }
}
