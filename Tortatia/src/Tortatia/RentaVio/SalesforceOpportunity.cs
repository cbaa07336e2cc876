/*
 * Holds one opportunity record as plain settable properties with no logic of its own, so it
 * carries only what a caller fills in. Related accounts are nested Account objects, and change
 * history is a History wrapper whose Records array lists single field changes.
 */
using Tortatia.MoNet;
using System;

namespace Tortatia.MoDraw
{
    public class SalesforceOpportunity
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ID_Number__c { get; set; }
        public string StageName { get; set; }
        /// <summary>
        /// Probability is kept as a string, not a number, so callers must parse it themselves.
        /// </summary>
        public string Probability { get; set; }

        // Accounts
        public Account Account { get; set; }
        public Account Tortatia_ISM__r { get; set; }
        public Account Tortatia_RSM__r { get; set; }

        public string SyncedQuoteId { get; set; }

        // Specific attributes
        public string Product_Type__c { get; set; }
        public string Country__c { get; set; }
        public string Preliminary_Booking_Priority__c { get; set; }
        public string Preliminary_Booking_Milestone__c { get; set; }
        /// <summary>
        /// The date fields are nullable, so an absent value stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? Planned_Ship_Date_PSD__c { get; set; }
        public DateTime? Planned_Ship_Date_Expiry__c { get; set; }
        public DateTime? Expected_Delivery_Date__c { get; set; }
        public DateTime? Revised_Requested_Delivery_Date_RRDD__c { get; set; }
        public DateTime? LastModifiedDate { get; set; }
        public DateTime? CloseDate { get; set; }

        public History Histories { get; set; }

        public class History
        {
            public Record[] Records { get; set; }
        }

        public class Record
        {
            /// <summary>
            /// CreatedDate is not nullable and is DateTime.MinValue when never set.
            /// </summary>
            public DateTime CreatedDate { get; set; }
            public string Field { get; set; }
            /// <summary>
            /// Old and new values are strings whatever the changed field's type.
            /// </summary>
            public string OldValue { get; set; }
            public string NewValue { get; set; }
        }
    }
}
