/*
 * Offers one elevation context, named "Default", for the given system, whatever the selected flag
 * is.
 */
using System.Collections.Generic;

namespace Tortatia.Products.Shared
{
    public class ExtensionElevationUtility : ElevationUtility
    {
        public override List<ElevationContext> GetAvailableContexts(CoreSystem system, bool selected)
        {
            return new List<ElevationContext> {new ExtensionElevationContext(system as ExtensionSystem, "Default")};
        }
    }
}
