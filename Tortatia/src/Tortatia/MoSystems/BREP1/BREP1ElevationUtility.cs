/*
 * Offers a single elevation view, a section context labelled BREP-1, whatever system or selected
 * flag is passed.
 */
using System.Collections.Generic;

using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.BREP1
{
    public class BREP1ElevationUtility : ElevationUtility
    {
        public override List<ElevationContext> GetAvailableContexts(CoreSystem system, bool selected)
        {
            List<ElevationContext> contexts = new List<ElevationContext>();
            contexts.Add(new SectionElevationContext("BREP-1"));
            return contexts;
        }
    }
}
