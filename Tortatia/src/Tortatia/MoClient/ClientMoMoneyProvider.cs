/*
 * Supplies money data by forwarding each request to the shared MoClientProxy instance, and
 * remembers discount answers so repeat requests skip the proxy. Discount units and dates are
 * cached per calendar day and discount names once per provider. Materials and the rate are fetched
 * fresh on every call.
 */
using System;
using System.Collections.Generic;
using Tortatia.MoMoney;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoClient
{
    public class ClientMoMoneyProvider : IMoMoneyProvider
    {
        /// <summary>
        /// Keyed by date with the time part removed. An entry, even a null array from the proxy, is
        /// kept for the life of this provider and never refreshed.
        /// </summary>
        protected Dictionary<DateTime, DiscountUnit[]> DiscountUnits = new Dictionary<DateTime, DiscountUnit[]>();
        protected Dictionary<DateTime, DiscountDate[]> DiscountDates = new Dictionary<DateTime, DiscountDate[]>();
        protected DiscountName[] DiscountNames;

        public Material[] GenerateMaterial(string project, string country, string language, ItemRequest[] requests)
        {
            return MoClientProxy.Instance.GenerateMaterials(project, country, language, requests);
        }

        public DiscountDate[] GetDiscountDates(DateTime lastModified)
        {
            // Dropping the time makes requests at 09:00 and 17:45 on one day share a single proxy
            // fetch.
            DateTime thedate = lastModified.Date;
            if (!DiscountDates.ContainsKey(thedate))
            {
                DiscountDates.Add(thedate, MoClientProxy.Instance.GetDiscountDates(thedate));
            } // if

            return DiscountDates[thedate];
        }

        public DiscountUnit[] GetDiscounts(DateTime lastModified)
        {
            DateTime thedate = lastModified.Date;
            if (!DiscountUnits.ContainsKey(thedate))
            {
                DiscountUnits.Add(thedate, MoClientProxy.Instance.GetDiscounts(thedate));
            } // if

            return DiscountUnits[thedate];
        }

        public DiscountName[] GetDiscountNames()
        {
            // A null answer is not remembered, so the proxy is asked again on the next call.
            if (DiscountNames == null)
            {
                DiscountNames = MoClientProxy.Instance.GetDiscountNames();
            } // if

            return DiscountNames;
        }

        public float GetTaux()
        {
            return MoClientProxy.Instance.GetTaux();
        }
    }
}
