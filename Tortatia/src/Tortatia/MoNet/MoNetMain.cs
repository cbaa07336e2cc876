/*
 * Turns opportunities fetched through MoNetHelper.Instance into LeadInfo records for the rest of
 * the app. GetApplication picks the mode from whether the shared account has a login, and GetLeads
 * and LoadLeadInfo branch on it, returning empty results or null when no data is fetched. The list
 * path reduces related records to their names, while the single-lead path also copies address,
 * billing, currency, stage, product and date fields.
 */
using Foundation;
using Tortatia.MoClient;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.MoNet
{
    public class MoNetMain
    {
        public enum ApplicationEnum
        {
            None,
            MoNet
        }

        /// <summary>
        /// A null or empty login means None; any other value means MoNet, whether or not Login has
        /// succeeded yet.
        /// </summary>
        public static ApplicationEnum GetApplication()
        {
            if (string.IsNullOrEmpty(MoNetHelper.Instance.Account.MoNetLogin))
            {
                return ApplicationEnum.None;
            }

            return ApplicationEnum.MoNet;
        }

        /// <summary>
        /// Values other than MoNet, including any added later, fall through to an empty result,
        /// just like None.
        /// </summary>
        public static IEnumerable<LeadInfo> GetLeads()
        {
            switch (GetApplication())
            {
                case ApplicationEnum.None:
                    return Array.Empty<LeadInfo>();

                case ApplicationEnum.MoNet:
                    return GetLeadsMoNet();

                default:
                    return Array.Empty<LeadInfo>();
            }
        }

        /// <summary>
        /// Without a MoNet login, the lookup still runs when MoClientAccess.IsTortatia returns
        /// true, and its requests then use MoClientProxy credentials; in every other case the
        /// result is null.
        /// </summary>
        public static LeadInfo LoadLeadInfo(string leadId)
        {
            if (GetApplication() == ApplicationEnum.MoNet)
            {
                return LoadLeadInfoMoNet(leadId);
            }

            if (MoClientAccess.IsTortatia())
            {
                return LoadLeadInfoMoNet(leadId);
            }

            return null;
        }

        /// <summary>
        /// A cancelled fetch gives an empty result. Otherwise the projection is copied into a list
        /// before being wrapped in ProgressEnumerable, so the Select runs only once. Missing
        /// related records become empty strings, while Id, Title and AutoID may still be null.
        /// </summary>
        private static IEnumerable<LeadInfo> GetLeadsMoNet()
        {
            IEnumerable<Opportunity>? opportunities = MoNetHelper.Instance.GetOpportunities();
            if (opportunities == null)
            {
                return Array.Empty<LeadInfo>();
            }

            var result = opportunities.Select(opportunity => new LeadInfo
            {
                Id = opportunity.Id,
                Title = opportunity.Name,
                Client = opportunity.End_User__r?.Name ?? "",
                AutoID = opportunity.ID_Number__c,
                AMD = opportunity.AMD_No_Actice_License__r?.Name ?? "",
                RSM = opportunity.Tortatia_RSM__r?.Name ?? "",
                ISC = opportunity.Tortatia_ISM__r?.Name ?? ""
            });

            var list = new List<LeadInfo>();
            list.AddRange(result);
            return new ProgressEnumerable<LeadInfo>(list);
        }

        /// <summary>
        /// Returns null for TEST, CONSULTATION and cancelled fetches, and takes Id from the
        /// argument rather than the fetched record.
        /// </summary>
        private static LeadInfo LoadLeadInfoMoNet(string leadId)
        {
            Opportunity? opportunity = MoNetHelper.Instance.GetOpportunity(leadId);
            if (opportunity == null)
            {
                return null;
            }

            // Falls back field by field: Account, then NAMD__r, then empty. E.g. an Account whose
            // BillingCountry is null and a NAMD__r with "CA" gives "CA".
            string accountBillingState = opportunity.Account?.BillingState ?? opportunity.NAMD__r?.BillingState ?? string.Empty;
            string accountBillingCountry = opportunity.Account?.BillingCountry ?? opportunity.NAMD__r?.BillingCountry ?? string.Empty;

            return new LeadInfo
            {
                Id = leadId,
                AutoID = opportunity.ID_Number__c,
                Title = opportunity.Name,
                Client = opportunity.End_User__r?.Name ?? string.Empty,
                Address = opportunity.Address__c,
                State = opportunity.State_Province__c ?? string.Empty,
                City = opportunity.City__c,
                ZIP = opportunity.Zip_Postal_Code__c,
                Country = opportunity.Country__c ?? string.Empty,
                AccountBillingState = accountBillingState,
                AccountBillingCountry = accountBillingCountry,
                Currency = opportunity.CurrencyIsoCode,
                StageName = opportunity.StageName,
                Market = opportunity.Industry__c,
                ProductType = opportunity.Product_Type__c,
                RequestedDeliveryDate = opportunity.Expected_Delivery_Date__c,
                RevisedRequestedDeliveryDate = opportunity.Revised_Requested_Delivery_Date_RRDD__c,
                NeedUpdateDateRDD = opportunity.RDD_Technical_Checkbox__c,
                NeedUpdateCloseDate = opportunity.Close_Date_Technical_Checkbox__c,
                AMD = opportunity.AMD_No_Actice_License__r?.Name ?? string.Empty,
                RSM = opportunity.Tortatia_RSM__r?.Name ?? string.Empty,
                ISC = opportunity.Tortatia_ISM__r?.Name ?? string.Empty
            };
        }

    }
}
