/*
 * JSON model of a price book entry with its ids, product code, unit price and currency; IsActive
 * is kept as text, not a bool.
 */
namespace Tortatia.MoNet
{
    public class PricebookEntry
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string IsActive { get; set; }
        public string Pricebook2Id { get; set; }
        public string Product2Id { get; set; }
        public string ProductCode { get; set; }
        public double UnitPrice { get; set; }
        public string CurrencyIsoCode { get; set; }
    }

}
