namespace Tortatia.MoNet
{
    /// <summary>
    /// One line of a MoDrawQuote: a MoNet product with its prices.
    /// </summary>
    public class MoDrawQuoteLine
    {
        public string Product { get; set; }
        public string Product2Id { get; set; }
        public string Description { get; set; }
        public double Discount { get; set; }
        public double Price { get; set; }
        public double ListPrice { get; set; }
        public double DiscountedPrice { get; set; }
    }
}
