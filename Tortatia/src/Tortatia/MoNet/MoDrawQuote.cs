/*
 * Holds one quote's totals and settings with its identifiers, user, project and currency. All
 * prices, costs, weight, length and time are plain doubles with no units or rounding applied here.
 * The detailed lines are kept in a separate list.
 */
using System.Collections.Generic;

namespace Tortatia.MoNet
{
    public class MoDrawQuote
    {
        public string QuoteId { get; set; }
        public string OpportunityId { get; set; }
        public string User { get; set; }
        public string Project { get; set; }
        public string Currency { get; set; }
        public double Discount { get; set; }
        public double Freight { get; set; }
        public double Profit { get; set; }
        public double CustomerPrice { get; set; }
        public double FixedCosts { get; set; }
        public double GrossProfit { get; set; }
        public double InstallCost { get; set; }
        public double InstallTime { get; set; }
        public double Installation { get; set; }
        public double LinearFeet { get; set; }
        public double PaintUpcharge { get; set; }
        public double SteelSurcharge { get; set; }
        public double PurchasePrice { get; set; }
        public double TotalWeight { get; set; }
        /// <summary>
        /// Stays null unless a caller assigns a list; nothing here creates it.
        /// </summary>
        public IList<MoDrawQuoteLine> Lines { get; set; }
    }
}
