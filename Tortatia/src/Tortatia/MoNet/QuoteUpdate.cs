/*
 * Carries a quote's name, description and numeric values, with Freight__c added and no ids, price
 * book or total price, so serializing it sends only these fields. Unset doubles serialize as 0.
 */
namespace Tortatia.MoNet
{
    public class QuoteUpdate
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public double Freight__c { get; set; }
        public double Profit__c { get; set; }
        public double Customer_Price__c { get; set; }
        public double Fixed_Costs__c { get; set; }
        public double Gross_Profit__c { get; set; }
        public double Install_Cost__c { get; set; }
        public double Install_Time__c { get; set; }
        public double Intallation__c { get; set; }
        public double Linear_Feet__c { get; set; }
        public double Paint_Upcharge__c { get; set; }
        public double Steel_Surcharge__c { get; set; }
        public double Purchase_Price__c { get; set; }
        public double Total_Weight__c { get; set; }
    }
}
