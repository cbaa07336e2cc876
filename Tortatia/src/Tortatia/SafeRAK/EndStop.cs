/*
 * Adds two end stops for each rail in SafeRAK.Rails, in one Paint group, so 4 rails give 8.
 */
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class EndStop : Product
    {
        public SafeRAK SafeRAK { get; set; }

        public override void Calculate(Quote quote)
        {
            quote.Paint("", () =>
            {
                quote.AddProduct(2 * SafeRAK.Rails.Count, "SR32.127.001");
            });
        }

        public static EndStop Create(SafeRAK safeRAK)
        {
            return new EndStop
            {
                SafeRAK = safeRAK
            };
        }
    }
}
