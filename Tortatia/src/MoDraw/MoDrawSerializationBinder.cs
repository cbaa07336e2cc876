/*
 * Limits which .NET types Json.NET may create when reading data: type names are stripped of
 * assembly details, resolved, and accepted only if they are this assembly's types, simple system
 * values, or standard generic collections of such types.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace MoDraw
{
    class MoDrawSerializationBinder : ISerializationBinder
    {
        public Type BindToType(string assemblyName, string typeName)
        {
            // Removes each comma and the assembly text after it, so List`1[[MoDraw.Point,
            // SomeAssembly]] becomes List`1[[MoDraw.Point]]; the assemblyName argument is not
            // used.
            var regex = new Regex(@",[\s\w\.=]*");
            var type = Type.GetType(regex.Replace(typeName, ""));
            if (type != null && !IsBindable(type))
            {
                throw new JsonSerializationException($"Type '{typeName}' cannot be deserialized.");
            }
            return type;
        }

        private static bool IsBindable(Type type)
        {
            if (type.IsArray) return IsBindable(type.GetElementType());
            if (type.IsGenericType)
            {
                var definition = type.GetGenericTypeDefinition();
                var definitionAllowed = definition.Assembly == typeof(MoDrawSerializationBinder).Assembly
                    || definition == typeof(Nullable<>)
                    || (definition.Assembly == typeof(object).Assembly
                        && (definition.Namespace == "System.Collections.Generic" || definition.Namespace == "System.Collections.ObjectModel"));
                return definitionAllowed && type.GetGenericArguments().All(IsBindable);
            }
            if (type.Assembly == typeof(MoDrawSerializationBinder).Assembly) return true;
            // Non-generic types outside this assembly pass only as primitives, enums, string,
            // object, or value types from the core library such as DateTime or Guid.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(object)
                || (type.IsValueType && type.Assembly == typeof(object).Assembly);
        }

        public void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            assemblyName = serializedType.Assembly.FullName;
            typeName = serializedType.FullName;
        }
    }
}
