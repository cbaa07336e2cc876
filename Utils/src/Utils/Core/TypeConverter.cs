/*
 * Converts a type name to a Type: it tries Type.GetType, then each loaded assembly in turn, and
 * returns the first match or null.
 */
using System;

namespace Utils.Core
{
    public class TypeConverter : AbstractConverter
    {
        public override object FromText(string text, Type type)
        {
            // Without an assembly-qualified name, Type.GetType searches only the calling assembly
            // and the core library, so types from other loaded assemblies need the loop below.
            if (Type.GetType(text) == null)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly.GetType(text) != null)
                    {
                        return assembly.GetType(text);
                    }
                }
                return null;
            }
            return Type.GetType(text);
        }
        public override string ToText(object obj, Type type) => obj == null ? "" : obj.ToString();
        public override string ToText(string format, object obj, Type type) => ToText(obj, type);
    }
}
