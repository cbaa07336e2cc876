/*
 * Holds no state; its constructor takes a core system and ignores it.
 */
using Utils.Windows;

namespace Tortatia.Products.Shared
{
    public class CoreSystemProperty
    {
        public CoreSystemProperty(CoreSystem system)
        {
        }
    }
}
