/*
 * Field container for one computed GSA invoice: header strings, per-product-line on-schedule sums,
 * off-schedule and open-market amounts, and discount figures. GSACommand.Create fills it, and
 * GSAData reads the fields into report rows.
 */
namespace Tortatia.AddIns.GSA
{
    public class GSAInvoice
    {
        /// <summary>
        /// The header strings start empty rather than null.
        /// </summary>
        public string Contact = "";
        public string Distributor = "";
        public string Project = "";
        public string Quote = "";

        public float BaseDiscount;
        public float Discount;
        public float Freight;
        public float Installation;
        public float OffScheduleEngineeringSum;
        public float OffScheduleMiscTortatiaSum;
        /// <summary>
        /// Unassigned float fields stay at 0.
        /// </summary>
        public float OffScheduleSum;
        public float OnScheduleSum4D;
        public float OnScheduleSumAE;
        public float OnScheduleSumAR;
        public float OnScheduleSumCS;
        public float OnScheduleSumEL;
        public float OnScheduleSumMA;
        public float OnScheduleSumMB;
        public float OnScheduleSumQL;
        public float OnScheduleSumQM;
        public float OnScheduleSumSP;
        public float OnScheduleSumSS;
        public float OnScheduleSumSR;
        public float OnScheduleSumRR;
        public float OpenMarketA;
        /// <summary>
        /// The open-market descriptions have no initializer, so they are null unless they are set.
        /// </summary>
        public string OpenMarketADescription;
        public float OpenMarketB;
        public string OpenMarketBDescription;
        public float OpenMarketC;
        public string OpenMarketCDescription;
        public float SpecialDiscount;
        public float SteelSurchargePercent;
    }
}
