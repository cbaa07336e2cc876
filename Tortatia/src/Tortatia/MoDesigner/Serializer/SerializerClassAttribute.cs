using System;

namespace Tortatia.MoDesigner.Serializer
{
    /// <summary>
    /// Gives a serialized class a stable identifier that does not change when the class is renamed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SerializerClassAttribute : Attribute
    {
        public SerializerClassAttribute(string id)
        {
            Id = new Guid(id);
        }

        public Guid Id { get; }
    }
}
