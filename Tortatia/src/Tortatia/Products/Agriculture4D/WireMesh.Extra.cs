/*
 * Splits a width greedily into stock mesh widths, taking the largest one that fits each time.
 */
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.Agriculture4D
{
    public partial class WireMesh
    {
        public static IEnumerable<double> GetWidths(double width)
        {
            var availableWidths = new double[]
            {
                10.5, 25.5, 35.5, 45.5
            };
            double remaining = width;
            // Stops once the remainder is below the smallest stock width of 10.5, which is then
            // left unused; for example 80 gives 45.5 and 25.5, leaving 9, and any width below 10.5
            // gives nothing.
            while (remaining >= availableWidths.Min())
            {
                var value = availableWidths.Where(x => x <= remaining).Max();
                yield return value;
                remaining -= value;
            }
        }
    }
}
