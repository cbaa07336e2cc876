/*
 * Adds two end stops per rail of the linked SafeRAK60Gen2 to a quote, so SafeRAK must be set
 * before Calculate reads its Rails.
 */
namespace Tortatia.Products.SafeRAK60Gen2
{
    using global::MoDraw;

    public class EndStop : Product
    {
        public SafeRAK60Gen2 SafeRAK { get; set; }

        public override void Calculate(Quote quote)
        {
            quote.Paint("", () =>
            {
                // Two end stops per rail; three rails give 6.
                quote.AddProduct(2 * SafeRAK.Rails.Count, "SR60.190.003");
            });
        }

        /// <summary>
        /// The only setup Calculate needs is the SafeRAK reference set here.
        /// </summary>
        public static EndStop Create(SafeRAK60Gen2 safeRAK)
        {
            return new EndStop
            {
                SafeRAK = safeRAK
            };
        }
    }
}
