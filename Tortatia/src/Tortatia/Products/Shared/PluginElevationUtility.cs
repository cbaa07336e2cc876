/*
 * Elevation utility that never offers contexts: every call returns a new, empty list.
 */
using System.Collections.Generic;

namespace Tortatia.Products.Shared
{
    public class PluginElevationUtility : ElevationUtility
    {
        public override List<ElevationContext> GetAvailableContexts(CoreSystem system, bool selected)
        {
            return new List<ElevationContext>();
        }
    }
}
