/*
 * Works out a discount rate for a product line, territory and order amount from a list of
 * volume-bracket units, and blends toward the next bracket's rate as the amount rises. Units are
 * added one at a time, or as a block of six standard brackets. GetDiscount keeps units matching
 * the line and territory that have not expired, and sorts dated units ahead of undated ones. It
 * then takes the first bracket containing the price and interpolates between that bracket's
 * percentage and the one above it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;

namespace Tortatia.MoMoney
{
    public class DiscountCalculator
    {
        protected List<DiscountUnit> DiscountUnits = new List<DiscountUnit>();

        public void AddDiscountUnit(DiscountUnit discountUnit)
        {
            DiscountUnits.Add(discountUnit);
        }

        public void AddDiscountUnit(DateTime? expiration, string productLine, string territory, float discount0To2000, float discount2000To5000, float discount5000To25000, float discount25000To100000, float discount100000To250000, float discount250000To0)
        {
            AddDiscountUnit(expiration, productLine, territory, 0, 2000, discount0To2000);
            AddDiscountUnit(expiration, productLine, territory, 2000, 5000, discount2000To5000);
            AddDiscountUnit(expiration, productLine, territory, 5000, 25000, discount5000To25000);
            AddDiscountUnit(expiration, productLine, territory, 25000, 100000, discount25000To100000);
            AddDiscountUnit(expiration, productLine, territory, 100000, 250000, discount100000To250000);
            // The top bracket gets a maximum of 0, which GetDiscount treats as having no upper
            // bound.
            AddDiscountUnit(expiration, productLine, territory, 250000, 0, discount250000To0);
        }

        public void AddDiscountUnit(DateTime? expiration, string productLine, string territory, float volumeMinimum, float volumeMaximum, float discount)
        {
            AddDiscountUnit(new DiscountUnit {
                Expiration = expiration,
                ProductLine = productLine,
                Territory = territory,
                VolumeMinimum = volumeMinimum,
                VolumeMaximum = volumeMaximum,
                Discount = discount
            });
        }

        public float GetDiscount(DateTime lastModified, string line, string discountLevel, float price)
        {
            var units = DiscountUnits.Where(x => x.ProductLine == line).ToList();
            units = units.Where(x => x.Territory == discountLevel).ToList();
            units = units.Where(x => (x.Expiration >= lastModified || !x.Expiration.HasValue)).ToList();
            // Because dated units sort before undated ones, earliest first, the first match is the
            // soonest-expiring valid bracket rather than an open-ended one.
            units.Sort(Expiration);
            // The minimum is inclusive and the maximum exclusive, so a price of 2000 falls in the
            // 2000–5000 bracket, not 0–2000.
            var firstUnit = units.FirstOrDefault(x => price >= x.VolumeMinimum && (price < x.VolumeMaximum || x.VolumeMaximum.Equals(0f)));

            if (firstUnit == null)
                return 0;

            // The next bracket is the one whose minimum equals this maximum; an open-ended bracket
            // never has one.
            var nextUnit = units.FirstOrDefault(x => firstUnit.VolumeMaximum.Equals(x.VolumeMinimum) && !firstUnit.VolumeMaximum.Equals(0f));

            // Discounts are stored as percentages and returned as fractions, so 10 becomes 0.10.
            if (nextUnit == null)
                return firstUnit.Discount/100;

            var min = firstUnit.VolumeMinimum;
            var max = firstUnit.VolumeMaximum;
            var discounta = (firstUnit.Discount/100);
            var discountb = (nextUnit.Discount/100);
            var _diff = (max - min);
            // Example: bracket 2000–5000 at 10, next bracket at 16, price 3500 gives a ratio of
            // 0.5 and an increment of 0.06 × 0.5 = 0.03 after RoundFix, so the result is 0.13.
            var _ratio = (price - min)/_diff;
            var _discount = GenericService.RoundFix((discountb - discounta)*_ratio, 2);
            return discounta + _discount;
        }

        /// <summary>
        /// Orders units by expiration, placing any null expiration after every date; two nulls
        /// compare equal.
        /// </summary>
        private int Expiration(DiscountUnit a, DiscountUnit b)
        {
            if (!a.Expiration.HasValue && !b.Expiration.HasValue)
                return 0;

            if (a.Expiration.HasValue && !b.Expiration.HasValue)
                return -1;

            if (!a.Expiration.HasValue && b.Expiration.HasValue)
                return 1;

            return DateTime.Compare(a.Expiration.Value, b.Expiration.Value);
        }
    }
}
