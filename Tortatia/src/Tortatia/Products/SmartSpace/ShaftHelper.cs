using System.Collections.Generic;
using System.Linq;
using Tortatia.Products.Shared;

namespace Tortatia.Products.SmartSpace
{
    /// <summary>
    /// Stand-in: the SmartSpace shaft part numbers and cut lengths are not in the sources, so the
    /// carriages quote no shafts and there is no shaft length to check.
    /// </summary>
    internal static class ShaftHelper
    {
        public static IEnumerable<string> GetCarriageShafts(SmartSpaceSystem system, Carriage carriage)
        {
            return Enumerable.Empty<string>();
        }

        public static IEnumerable<float> GetShaftLengths(SmartSpaceSystem system)
        {
            return Enumerable.Empty<float>();
        }
    }
}
