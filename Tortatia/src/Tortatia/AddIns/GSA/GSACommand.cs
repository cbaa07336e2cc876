/*
 * Builds a GSA invoice from saved registry options and a bill of materials, then prices it using
 * only the invoice's own fields. Create fills the header text and open-market amounts from
 * options, totals list prices into thirteen on-schedule buckets, takes off-schedule as the
 * remainder and copies discounts, freight and installation from the BOM. GetTotal goes through
 * GetNetMaterial, which sums tier-discounted on-schedule, BOM-discounted off-schedule, misc
 * off-schedule and open-market amounts, less the special-discount adjustment. The tier is
 * recomputed from the bucket sums on every call, but OffScheduleSum is fixed when Create runs and
 * does not follow later bucket changes.
 */
using Utils.RegistryOptions;
using Tortatia.MoMoney;

namespace Tortatia.AddIns.GSA
{
    public class GSACommand
    {
        /// <summary>
        /// Commission rate as a fraction, applied to the discounted on-schedule total.
        /// </summary>
        public const float COMMISSION = 0.17f;

        /// <summary>
        /// Each numeric field is read once from the BOM here. Later Get calls never touch the BOM
        /// again.
        /// </summary>
        public static GSAInvoice Create(string name, RegistryOptions options, BOM bom)
        {
            var invoice = new GSAInvoice();

            // A missing option gives an empty string, not null.
            invoice.Distributor = GetField(options, "GSA/Distributor");
            invoice.Contact = GetField(options, "GSA/Contact");
            invoice.Project = GetField(options, "GSA/ProjectName");
            invoice.Quote = GetField(options, "GSA/QuoteNo");

            // Each bucket adds up the list prices of one or more product-line codes. SS also takes
            // lines with an empty code.
            invoice.OnScheduleSumMB = bom.TotalListLine("ME") + bom.TotalListLine("ST");
            invoice.OnScheduleSumQM = bom.TotalListLine("QM");
            invoice.OnScheduleSumQL = bom.TotalListLine("QL");
            invoice.OnScheduleSumSS = bom.TotalListLine("SS") + bom.TotalListLine("") + bom.TotalListLine("GR");
            invoice.OnScheduleSum4D = bom.TotalListLine("4D");
            invoice.OnScheduleSumCS = bom.TotalListLine("CS");
            invoice.OnScheduleSumAE = bom.TotalListLine("AE");
            invoice.OnScheduleSumMA = bom.TotalListLine("MA") + bom.TotalListLine("MU") + bom.TotalListLine("AP");
            invoice.OnScheduleSumAR = bom.TotalListLine("AR");
            invoice.OnScheduleSumEL = bom.TotalListLine("EL");
            invoice.OnScheduleSumSP = bom.TotalListLine("SP");
            invoice.OnScheduleSumSR = bom.TotalListLine("SR");
            invoice.OnScheduleSumRR = bom.TotalListLine("RR");

            // Off-schedule is whatever part of the material list price is in no on-schedule
            // bucket.
            invoice.OffScheduleSum = bom.Materials.TotalListPrice() - GetOnScheduleSum(invoice);
            // Create never fills the engineering part, so GetOffScheduleSum here equals the buyout
            // and surcharge total alone.
            invoice.OffScheduleEngineeringSum = 0.0f;
            invoice.OffScheduleMiscTortatiaSum = bom.TotalBuyoutAndSurcharge();

            invoice.OpenMarketADescription = GetField(options, "GSA/OpenMarketADescription");
            invoice.OpenMarketBDescription = GetField(options, "GSA/OpenMarketBDescription");
            invoice.OpenMarketCDescription = GetField(options, "GSA/OpenMarketCDescription");
            // A missing amount reads as 0, so that open-market slot adds nothing to net material.
            invoice.OpenMarketA = GetFloat(options, "GSA/OpenMarketA");
            invoice.OpenMarketB = GetFloat(options, "GSA/OpenMarketB");
            invoice.OpenMarketC = GetFloat(options, "GSA/OpenMarketC");

            invoice.SpecialDiscount = 0.0f;
            // These two BOM discounts apply only to the off-schedule sum, through DiscountCommand.
            // On-schedule buckets use the tier from GetDiscount instead.
            invoice.BaseDiscount = bom.BaseDiscount();
            invoice.Discount = bom.NonElectricalDiscount();

            invoice.Freight = bom.TotalTransport;
            invoice.Installation = bom.TotalInstallCost();

            return invoice;
        }

        /// <summary>
        /// Commission comes from the discounted on-schedule sum only and is not part of GetTotal.
        /// </summary>
        public static float GetCommissionTotal(GSAInvoice invoice)
        {
            // Example: 10,000 discounted on-schedule at 0.17 gives a commission of 1,700.
            return COMMISSION * GetDiscountedOnScheduleSum(invoice);
        }

        /// <summary>
        /// The tier comes from the on-schedule list total. Bounds are exclusive: exactly 100,000
        /// falls in the 50,000 tier, and 100 or less gets no discount. Electrical projects get 3
        /// points less in each tier.
        /// </summary>
        public static float GetDiscount(bool elecrical, float value)
        {
            // Example: 60,000 non-electrical fails this test, passes the 50,000 test and returns
            // 0.49. With an EL amount present it returns 0.46.
            if (value > 100000)
            {
                if (elecrical)
                {
                    return 0.47f;
                }
                else
                {
                    return 0.50f;
                }
            }

            if (value > 50000)
            {
                if (elecrical)
                {
                    return 0.46f;
                }
                else
                {
                    return 0.49f;
                }
            }

            if (value > 100)
            {
                if (elecrical)
                {
                    return 0.45f;
                }
                else
                {
                    return 0.48f;
                }
            }

            // Totals of 100 or less, including zero or negative ones, get no on-schedule discount.
            return 0;
        }

        public static float GetDiscountedOffScheduleSum(GSAInvoice invoice)
        {
            return DiscountCommand.Discounted(invoice.OffScheduleSum,invoice.BaseDiscount, invoice.Discount);
        }

        public static float GetDiscountedOnScheduleSum(GSAInvoice invoice)
        {
            // Each GetGSADiscount call returns the same rate, so every bucket is discounted alike.
            // Example: buckets totalling 60,000 with no EL amount each get 0.49.
            float sum = 0;
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumMB, GetGSADiscount("MB", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumQM, GetGSADiscount("QM", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumQL, GetGSADiscount("QL", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumSS, GetGSADiscount("SS", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSum4D, GetGSADiscount("4D", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumCS, GetGSADiscount("CS", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumAE, GetGSADiscount("AE", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumMA, GetGSADiscount("MA", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumAR, GetGSADiscount("AR", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumEL, GetGSADiscount("EL", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumSP, GetGSADiscount("SP", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumSR, GetGSADiscount("SR", invoice));
            sum += DiscountService.GetDiscountedPrice(invoice.OnScheduleSumRR, GetGSADiscount("RR", invoice));
            return sum;
        }

        public static string GetField(RegistryOptions options, string name)
        {
            // GetField and GetFloat give "" and 0 for an absent key, so Create never stores null
            // text.
            var value = RegistryOptionsCommand.GetValue(options, name);
            if (value != null)
                return RegistryOptionsCommand.GetString(value);

            return "";
        }

        public static float GetFloat(RegistryOptions options, string name)
        {
            var value = RegistryOptionsCommand.GetValue(options, name);
            if (value != null)
                return RegistryOptionsCommand.GetFloat(value);

            return 0.0f;
        }

        public static float GetGSADiscount(string line, GSAInvoice invoice)
        {
            // The line argument is not used. Every line gets the same tier, chosen by the whole
            // on-schedule total and by whether any EL amount is present.
            return GetDiscount(invoice.OnScheduleSumEL > 0, GetOnScheduleSum(invoice));
        }

        public static float GetIFFInstallation(float value)
        {
            // Example: an installation of 20,000 times 0.0075 gives 150.
            return value * 0.0075f;
        }

        public static float GetNetMaterial(GSAInvoice invoice)
        {
            // The order does not matter, because each call reads only invoice fields.
            float onschedule = GetDiscountedOnScheduleSum(invoice);
            float offschedule = GetDiscountedOffScheduleSum(invoice);
            float misc = GetOffScheduleSumWithSurcharge(invoice);
            float opensum = GetOpenMarketSum(invoice);
            float adjust = GetOffScheduleAdjustement(invoice);

            // adjust calls the same four sums again and scales them by SpecialDiscount, so net
            // material is the combined total times (1 - SpecialDiscount).
            return onschedule + offschedule + misc + opensum - adjust;
        }

        public static float GetOffScheduleAdjustement(GSAInvoice invoice)
        {
            // SpecialDiscount is a fraction of the combined material total. Create sets it to 0,
            // so this is 0 for invoices built there.
            return (GetDiscountedOnScheduleSum(invoice) + GetDiscountedOffScheduleSum(invoice) + GetOffScheduleSumWithSurcharge(invoice) + GetOpenMarketSum(invoice)) * invoice.SpecialDiscount;
        }

        /// <summary>
        /// Unlike invoice.OffScheduleSum, which holds the unbucketed material list price, this is
        /// engineering plus misc, the third term of net material.
        /// </summary>
        public static float GetOffScheduleSum(GSAInvoice invoice)
        {
            return invoice.OffScheduleEngineeringSum + invoice.OffScheduleMiscTortatiaSum;
        }

        /// <summary>
        /// No surcharge is added here. For invoices from Create the BOM surcharge is already in
        /// OffScheduleMiscTortatiaSum.
        /// </summary>
        public static float GetOffScheduleSumWithSurcharge(GSAInvoice invoice)
        {
            return GetOffScheduleSum(invoice);
        }

        public static float GetOnScheduleSum(GSAInvoice invoice)
        {
            // This list, the bucket assignments in Create and the lines in
            // GetDiscountedOnScheduleSum must name the same thirteen buckets. If one misses a
            // bucket, the tier, the off-schedule remainder and the discounted sum stop matching.
            return invoice.OnScheduleSumMB + invoice.OnScheduleSumQM + invoice.OnScheduleSumQL + invoice.OnScheduleSumSS + invoice.OnScheduleSum4D + invoice.OnScheduleSumCS + invoice.OnScheduleSumAE + invoice.OnScheduleSumMA + invoice.OnScheduleSumAR + invoice.OnScheduleSumEL + invoice.OnScheduleSumSP + invoice.OnScheduleSumSR + invoice.OnScheduleSumRR;
        }

        public static float GetOpenMarketSum(GSAInvoice invoice)
        {
            // Each slot passes through the float overload, which returns it unchanged.
            return GetOpenMarketSum(invoice.OpenMarketA) + GetOpenMarketSum(invoice.OpenMarketB) + GetOpenMarketSum(invoice.OpenMarketC);
        }

        public static float GetOpenMarketSum(float value)
        {
            return value;
        }

        public static float GetTotal(GSAInvoice invoice)
        {
            // Example: net material 50,000, freight 1,000 and installation 20,000 give 50,000 +
            // 1,000 + 20,000 + 150 = 71,150.
            return GetNetMaterial(invoice) + invoice.Freight + invoice.Installation + GetIFFInstallation(invoice.Installation);
        }

        /// <summary>
        /// Writes under the given key. Create reads back only the keys it names, such as
        /// GSA/Distributor and GSA/OpenMarketA.
        /// </summary>
        public static void SetField(RegistryOptions options, string name, string value)
        {
            RegistryOptionsCommand.SetValue(options, name, value);
        }

        public static void SetField(RegistryOptions options, string name, float value)
        {
            RegistryOptionsCommand.SetValue(options, name, value);
        }
    }
}
