/*
 * JSON model of one quote line: quantity, unit price and a discount value, plus the ids of its
 * quote, price book entry and product.
 */
namespace Tortatia.MoNet
{
    public class QuoteLineItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double Quantity { get; set; }
        public double UnitPrice { get; set; }
        public double MoDraw_Discount__c { get; set; }
        public string CurrencyIsoCode { get; set; }
        public string QuoteId { get; set; }
        public string PricebookEntryId { get; set; }
        public string Product2Id { get; set; }
    }
}
