/*
 * Elevation utility that offers nothing: every call returns a new empty context list, and setting
 * a default context does nothing.
 */
using System.Collections.Generic;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.QuadraMobile
{
    public class EmptyElevationUtility : ElevationUtility
    {
        public override List<ElevationContext> GetAvailableContexts(CoreSystem system, bool selected)
        {
            return new List<ElevationContext>();
        }

        public override void SetDefaultContext()
        {
        }
    }
}
