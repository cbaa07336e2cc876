using System;

namespace Tortatia.MoDesigner.Serializer
{
    /// <summary>
    /// Gives a serialized field its place in the stored order of its class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class SerializerFieldAttribute : Attribute
    {
        public SerializerFieldAttribute(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }
}
