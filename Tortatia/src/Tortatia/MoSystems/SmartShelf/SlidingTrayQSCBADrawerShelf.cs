/*
 * Defines a sliding comic book box drawer shelf with fixed names, a product code template, and
 * fixed lists of offered depths and widths.
 */
using Tortatia.MoSystems.Core;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.SmartShelf
{
    public class SlidingTrayQSCBADrawerShelf : GenericSlidingBDTrayDrawerShelf
    {
        public const string Id = "QS.CBA";

        public SlidingTrayQSCBADrawerShelf()
        {
            PrivateShortName = Id;
            PrivateName = "QS.CB SLIDING COMIC BOOK BOX";
            PrivateDescription = "QS.CB SLIDING COMIC BOOK BOX";
            // The template has two 8TH-format fields and ends in "A".
            PrivateProductCode = "QS.CB.{0:8TH}.{1:8TH}A";
            CodeName = Id;
        }

        public override System.Collections.Generic.IEnumerable<float> GetAvailableDepths()
        {
            // Only these six depths are offered, in place of a continuous range.
            return new float[] { 13, 15, 16, 18, 20, 24 };
        }

        public override Utils.Core.GenericCollection<float> GetAvailableWidths()
        {
            Utils.Core.GenericCollection<float> options = new Utils.Core.GenericCollection<float>();
            // Seven fixed widths, including the fractional 39.375.
            options.Add(20);
            options.Add(24);
            options.Add(30);
            options.Add(36);
            options.Add(39.375f);
            options.Add(42);
            options.Add(48);
            return options;
        }
    }
}
