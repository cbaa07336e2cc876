/*
 * Adds up list-price totals per product group and turns them into discount rates and a steel
 * surcharge rate. Callers Add prices by group, then call Calculate with a date. Calculate loads
 * the provider's discount units into a DiscountCalculator and stores each group's rate in Value.
 * The "EL" and non-"EL" figures are worked out on clones, so removing groups never touches the
 * original list.
 */
using Tortatia.MoDesigner.WinForms;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Utils.AddIns;
using Utils.Core;

namespace Tortatia.MoMoney
{
    public class DiscountCollection : BaseObject
    {
        /// <summary>
        /// Holds one Discount per group, because GetValidDiscount reuses an existing entry before
        /// creating a new one.
        /// </summary>
        public GenericCollection<Discount> Discounts = new GenericCollection<Discount>();
        public string DiscountLevel;
        public float SteelSurchargePerLb;

        public void Add(string group, float price)
        {
            // GetGroup maps a null group to "", so null and empty group names add into the same
            // entry.
            var discount = GetValidDiscount(GetGroup(group));
            discount.Total += price;
        }

        public void Calculate(DateTime lastModified)
        {
            var calculator = new DiscountCalculator();

            foreach (var discountUnit in MoMoneyProvider.Instance.GetDiscounts(lastModified))
                calculator.AddDiscountUnit(discountUnit);

            // The surcharge depends on the currency of DiscountLevel, so DiscountLevel must be set
            // before calling this.
            SteelSurchargePerLb = GetSteelSurcharge(lastModified);

            foreach (var discount in Discounts)
            {
                // Value becomes a fraction such as 0.13, or 0 when no bracket matches the group's
                // total.
                discount.Value = calculator.GetDiscount(lastModified, discount.Group, DiscountLevel, discount.Total);
            }
        }

        public void Clear()
        {
            Discounts.Clear();
        }

        public DiscountCollection Clone()
        {
            // The clone has its own Discounts list, so Remove calls on it leave this instance's
            // list unchanged.
            var collection = new DiscountCollection {DiscountLevel = DiscountLevel, SteelSurchargePerLb = SteelSurchargePerLb};
            collection.Discounts.AddCollection(Discounts);
            return collection;
        }

        public float GetCalculatedDiscountElectrical()
        {
            var tmp = Clone();
            tmp.RemoveExceptFamily("EL");
            return tmp.GetDiscount().Round(6);
        }

        public float GetCalculatedDiscountOther()
        {
            var tmp = Clone();
            tmp.RemoveFamily("EL");
            return tmp.GetDiscount().Round(6);
        }

        /// <summary>
        /// Blends the two rates by share of the total. Example: non-EL 600 at 0.2 and EL 400 at 0.3
        /// over 1000 gives 0.12 + 0.12 = 0.24. A zero total returns 0 instead of dividing.
        /// </summary>
        public float GetCalculatedSecondDiscount(float discountOther, float discountElectrical)
        { 
            var total = GetTotal();
            if (total.Equals(0))
                return 0;
            
            var other = Clone();
            other.RemoveFamily("EL");

            var electrical = Clone();
            electrical.RemoveExceptFamily("EL");

            return (discountOther * other.GetTotal() / total + discountElectrical * electrical.GetTotal() / total).Round(6);
        }

        public Discount GetDiscount(string group)
        {
            return Discounts.FirstOrDefault(discount => discount.Group == group);
        }

        /// <summary>
        /// Returns the total-weighted average of Values; for example, 300 at 0.1 plus 100 at 0.3
        /// gives 0.075 + 0.075 = 0.15. With a zero total every row is filtered out and the sum is
        /// 0.
        /// </summary>
        public float GetDiscount()
        {
            return Discounts.Select(discount => new {discount, divider = GetTotal()}).Where(t => !t.divider.Equals(0)).Select(t => t.discount.Value * (t.discount.Total / t.divider)).Sum();
        }

        public string GetGroup(string group)
        {
            return group ?? "";
        }

        public float GetTotal()
        {
            return Discounts.Sum(discount => discount.Total);
        }

        public float GetTotalExceptLine(string line)
        {
            return Discounts.Where(discount => discount.Group != line).Sum(discount => discount.Total);
        }

        public float GetTotalLine(string line)
        {
            return Discounts.Where(discount => discount.Group == line).Sum(discount => discount.Total);
        }

        public Discount GetValidDiscount(string group)
        {
            var discount = GetDiscount(group);

            if (discount != null)
                return discount;

            discount = new Discount { Group = group };
            Discounts.Add(discount);
            return discount;
        }

        public void RemoveExceptFamily(string family)
        {
            // Matches are copied out first so that Discounts is not modified while it is being
            // enumerated.
            var list = new GenericCollection<Discount>();
            list.AddRange(Discounts.Where(discount => discount.Group != family));

            foreach (var discount in list)
            {
                Discounts.Remove(discount);
            }
        }

        public void RemoveFamily(string family)
        {
            var list = new GenericCollection<Discount>();
            list.AddRange(Discounts.Where(discount => discount.Group == family));

            foreach (var discount in list)
            {
                Discounts.Remove(discount);
            }
        }

        /// <summary>
        /// Picks the date whose expiration is strictly after lastModified and earliest, with
        /// undated entries last.
        /// </summary>
        private static DiscountDate GetDiscounteDate(DateTime lastModified)
        {
            return MoMoneyProvider.Instance
                                  .GetDiscountDates(lastModified)
                                  .Where(x => x.Expiration > lastModified || !x.Expiration.HasValue)
                                  .OrderBy(x => !x.Expiration.HasValue ? DateTime.MaxValue : x.Expiration.Value)
                                  .FirstOrDefault();
        }

        private float GetSteelSurcharge(DateTime lastModified)
        {
            // An unknown level gives a null currency, which falls to the default branch and uses
            // the USD rate.
            var currency = DiscountInfo.FromCode(DiscountLevel)?.Currency;

            var discountDate         = GetDiscounteDate(lastModified);

            if (discountDate == null)
                return 0;

            switch (currency)
            {
                case "CAD":
                    return discountDate.SteelSurchargeCAD;

                case "USD":
                    return discountDate.SteelSurchargeUSD;

                case "EUR":
                    return discountDate.SteelSurchargeEUR;
                
                default:
                    return discountDate.SteelSurchargeUSD;
            }
        }
    }

    /// <summary>
    /// Holds per-currency steel surcharge rates; GetDiscounteDate treats a null Expiration as later
    /// than any date.
    /// </summary>
    public class DiscountDate
    {
        public DateTime? Expiration;
        public float     SteelSurchargeCAD;
        public float     SteelSurchargeUSD;
        public float     SteelSurchargeEUR;
    }
}
