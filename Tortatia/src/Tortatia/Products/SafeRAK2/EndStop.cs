/*
 * Adds end-stop parts to a quote inside a quote.Paint callback, two per rail.
 */
using System;
using MoDraw;

namespace Tortatia.Products.SafeRAK2
{
    public class EndStop : Product
    {
        public SafeRAKGen2 SafeRAK { get; set; }

        public override void Calculate(Quote quote)
        {
            quote.Paint("", () =>
            {

                // wall counts at most one rail and outer counts the rest: 0 rails adds none, and 4
                // rails gives 2 and 6.
                int wall = Math.Min(SafeRAK.Rails.Count, 1);
                int outer = Math.Max(0, SafeRAK.Rails.Count - wall);

                quote.AddProduct(2 * wall, "SR32.127.005");
                quote.AddProduct(2 * outer, "SR32.127.001");
            });
        }

        public static EndStop Create(SafeRAKGen2 safeRAK)
        {
            return new EndStop
            {
                SafeRAK = safeRAK,
            };
        }
    }
}
