/*
 * JSON models for opportunity records from the API. Json.NET binds properties to the server's
 * fields by name, so the suffixed names are kept as they stand; the __r properties hold nested
 * related records. OpportunityWithIdOnly carries just the two identifiers. JSON fields with no
 * matching property are ignored, and absent ones keep their defaults, so the two checkboxes read
 * false when missing.
 */
using System;

namespace Tortatia.MoNet
{
    using System;

    public class OpportunityWithIdOnly
    {
        public string Id { get; set; }
        public string ID_Number__c { get; set; }
    }

    public class Opportunity
    {
        public string Id { get; set; }
        public string AccountId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CurrencyIsoCode { get; set; }
        public string Amount { get; set; }
        public Account Account { get; set; }
        /// <summary>
        /// LoadLeadInfoMoNet uses this record's billing state and country when Account lacks them.
        /// </summary>
        public Account NAMD__r { get; set; }

        public string ID_Number__c { get; set; }
        public string Bidding_to__c { get; set; }
        public string Address__c { get; set; }
        public string City__c { get; set; }
        public string State_Province__c { get; set; }
        public string Zip_Postal_Code__c { get; set; }
        public string Country__c { get; set; }
        public string Industry__c { get; set; }
        public string StageName { get; set; }
        public string Product_Type__c { get; set; }
        /// <summary>
        /// Nullable, so a missing or null date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? Expected_Delivery_Date__c { get; set; }
        public DateTime? Revised_Requested_Delivery_Date_RRDD__c { get; set; }
        public bool RDD_Technical_Checkbox__c { get; set; }
        public bool Close_Date_Technical_Checkbox__c { get; set; }
        public Contact AMD_No_Actice_License__r { get; set; }
        public User Tortatia_RSM__r { get; set; }
        public User Tortatia_ISM__r { get; set; }
        public Account End_User__r { get; set; }
        public User Owner { get; set; }
    }

}
