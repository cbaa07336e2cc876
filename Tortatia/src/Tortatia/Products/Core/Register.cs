using System;
using System.Reflection;
using Tortatia.Products.Shared;

namespace Tortatia.Products.Core
{
    /// <summary>
    /// Registers the products of an assembly for a host program that loads it as a module: each
    /// shelving of the assembly runs its own static Initialize, which registers the shelving and
    /// its shelves by name (as MoSystemsService does for the program's own list).
    /// </summary>
    public static class Register
    {
        public static void RegisterAll(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsAbstract || !typeof(AbstractShelving).IsAssignableFrom(type))
                    continue;
                type.GetMethod("Initialize", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null)?.Invoke(null, null);
            }
        }
    }
}
