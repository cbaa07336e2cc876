/*
 * Carries one lead's identifiers, people, client address, billing location, currency, stage,
 * market, product type and two nullable delivery dates as public fields. Two flags record which
 * values need updating, and a computed property combines them.
 */
using System;

namespace Tortatia.MoNet
{
    public class LeadInfo
    {
        public string Id;
        public string AutoID;
        public string Title;
        public string AMD;
        public string ISC;
        public string RSM;
        public string Client;
        public string Address;
        public string City;
        public string ZIP;
        public string State;
        public string Country;
        public string AccountBillingState;
        public string AccountBillingCountry;
        public string Currency;
        public string StageName;
        public string Market;
        public string ProductType;
        public DateTime? RequestedDeliveryDate;
        public DateTime? RevisedRequestedDeliveryDate;
        public bool NeedUpdateDateRDD;
        public bool NeedUpdateCloseDate;
        /// <summary>
        /// True when either flag is set: the close date, the requested delivery date, or both.
        /// </summary>
        public bool NeedUpdate => NeedUpdateCloseDate || NeedUpdateDateRDD;
    }
}
