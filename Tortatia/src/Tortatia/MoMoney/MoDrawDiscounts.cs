/*
 * Works out a quote's discounts and prices through a three-step cycle on one BOM. Load copies the
 * quote's discount inputs, list price, weights and a clone of its discount collection into public
 * fields. Calculate derives the second-tier, global and discounted values from those fields. Save
 * writes only the PA number and the three user-editable discount inputs back to the quote. Load
 * must run before Calculate, because Calculate reads DiscountCollection, which is null until Load
 * sets it.
 */
namespace Tortatia.MoMoney
{
    public class MoDrawDiscounts
    {
        protected readonly BOM Quote;

        public float BaseDiscount;
        public float ListPrice;
        public float Weight;
        public DiscountCollection DiscountCollection;
        public string PANumber;
        public bool CustomDiscount;
        public float DiscountElectrical;
        public float DiscountValue;
        public float SecondTierDiscount;
        public float GlobalDiscount;
        public float DiscountedPrice;
        public float SteelSurchargePerLb;
        public float SteelSurcharge;
        public float SteelSurchargeWeight;

        public MoDrawDiscounts(BOM quote)
        {
            Quote = quote;
        }

        /// <summary>
        /// Each step feeds the next. The electrical and other discounts give the second-tier
        /// discount. That and BaseDiscount give the global discount, which is applied to ListPrice.
        /// </summary>
        public void Calculate(){
            // When CustomDiscount is set, DiscountValue and DiscountElectrical keep whatever Load
            // or the caller put there, instead of being recomputed from the collection.
            if (!CustomDiscount)
            {
                DiscountElectrical = DiscountCollection.GetCalculatedDiscountElectrical();
                DiscountValue = DiscountCollection.GetCalculatedDiscountOther();
            }

            SecondTierDiscount = DiscountCollection.GetCalculatedSecondDiscount(DiscountValue, DiscountElectrical);

            GlobalDiscount = BOM.CalculateGlobalDiscount(BaseDiscount, SecondTierDiscount);

            DiscountedPrice = DiscountService.GetDiscountedPrice(ListPrice, GlobalDiscount);

            SteelSurchargePerLb = DiscountCollection.SteelSurchargePerLb;
            SteelSurcharge = Quote.GetSteelSurcharge();
        }

        public static float GetSteelSurcharge(float weight, float steelSurchargePerLb)
        {
            return weight * steelSurchargePerLb;
        }

        public void Load()
        {
            PANumber = Quote.PANumber;
            DiscountCollection = Quote.DiscountCollection.Clone();
            BaseDiscount = Quote.BaseDiscount();
            CustomDiscount = Quote.CustomDiscount;
            DiscountValue = Quote.DiscountValue;
            DiscountElectrical = Quote.DiscountElectrical;
            ListPrice = Quote.TotalListPrice;
            Weight = Quote.Materials.TotalWeight();
            SteelSurchargeWeight = Quote.GetSteelSurchargeWeight();
        }

        /// <summary>
        /// The derived values (global discount, discounted price, surcharges) are not written back,
        /// so the quote's own methods stay the source for them.
        /// </summary>
        public void Save()
        {
            Quote.PANumber = PANumber;
            Quote.CustomDiscount = CustomDiscount;
            Quote.DiscountValue = DiscountValue;
            Quote.DiscountElectrical = DiscountElectrical;
        }
    }
}
