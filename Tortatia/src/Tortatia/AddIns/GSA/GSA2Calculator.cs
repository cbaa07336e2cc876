/*
 * Prices a BOM for a GSA quote. Calculate reads totals and fees from the BOM and applies the rate
 * fields of GSA2Data in a fixed, compounding order. It fills a GSA2Result and adds localized
 * messages when the off-schedule share or the effective discount breaks the data's limits. Only
 * the two inputs are kept, so each call recomputes from whatever the BOM holds at that moment;
 * callers must recalculate the project first to get current totals.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortatia.MoMoney;

namespace Tortatia.AddIns.GSA
{
    public class GSA2Calculator
    {
        private BOM BOM { get; }
        private GSA2Data Data { get; }

        public GSA2Calculator(BOM bom, GSA2Data data)
        {
            BOM = bom;
            Data = data;
        }

        /// <summary>
        /// Each fee is charged on a running total that already includes the earlier fees, so they
        /// compound. With the default rates: list 1000, discount 0.4, buyout 100, no steel or paint
        /// gives net 700, commission 119, admin fee 0.03 × 819 = 24.57, IFF 0.0075 × 843.57 ≈ 6.33
        /// and material ≈ 849.90.
        /// </summary>
        public GSA2Result Calculate()
        {
            var result = new GSA2Result();

            double listPrice = BOM.TotalListPrice;
            double gsaDiscountOnMoDraw = BOM.GlobalDiscount();
            // The BOM discount is a fraction, so 0.4 on a 1000 list leaves 600.
            double discountedMaterial = listPrice - listPrice * gsaDiscountOnMoDraw;
            double steelSurcharge = BOM.SteelSurcharge;
            double buyout = BOM.TotalBuyoutAndSurcharge();
            double paintUpcharge = BOM.GetPaintUpCharge().Sum();

            double netPrice = discountedMaterial + steelSurcharge + buyout + paintUpcharge;
            double commission = netPrice * Data.Commission;
            double adminFee = Data.AdminFee * (netPrice + commission);
            double materialIff = Data.MaterialIff * (netPrice + commission + adminFee);

            // The reference price leaves out both the steel surcharge and the discount. In the
            // example it is 1000 + 100 = 1100, so the adjusted discount is (1100 − 849.90) / 1100
            // ≈ 0.227.
            double beforeDiscount = listPrice + buyout + paintUpcharge;
            double tortatiaMaterial = netPrice + commission + adminFee + materialIff;

            result.ListPrice = listPrice;
            result.DiscountMoDraw = gsaDiscountOnMoDraw;
            result.DiscountedMaterial = discountedMaterial;
            result.SteelSurcharge = steelSurcharge;
            result.Buyout = buyout;
            result.PaintUpcharge = paintUpcharge;
            result.NetPrice = netPrice;
            result.Commission = commission;
            result.AdminFee = adminFee;
            result.MaterialIff = materialIff;
            result.BeforeDiscount = beforeDiscount;
            result.TortatiaMaterial = tortatiaMaterial;
            // A zero reference price gives 0 rather than a division by zero, and 0 fails the
            // minimum-discount check whenever MinDiscount is above 0.
            result.AdjustedDiscount = beforeDiscount != 0 ? (beforeDiscount - tortatiaMaterial) / beforeDiscount : 0;
            // The lines are copied into new objects, so edits to the result's lists do not reach
            // the lists held by GSA2Data.
            result.OffScheduleLines = Data.OffScheduleLines.Select(Clone).ToList();
            result.OffScheduleTotal = result.OffScheduleLines.Sum(x => x.Amount);
            result.Packaging = BOM.PackagingFee();
            result.Freight = BOM.TotalTransport;
            result.Installation = BOM.TotalInstallCost();
            result.InstallationIff = result.Installation * Data.InstallIff;
            result.StorageFees = BOM.StorageFees;
            // Taxes stay out of this sum and only enter GrandTotal, so the off-schedule share
            // below is measured against the pre-tax purchase.
            result.TotalPurchase = tortatiaMaterial +
                result.OffScheduleTotal +
                result.Packaging +
                result.Freight +
                result.Installation +
                result.InstallationIff +
                result.StorageFees;
            result.TaxLines = Data.TaxLines.Select(Clone).ToList();
            double taxTotal = result.TaxLines.Sum(x => x.Amount);
            result.GrandTotal = result.TotalPurchase + taxTotal;

            // A zero purchase total gives a share of 0, which never exceeds the limit. Otherwise
            // 300 off-schedule in a 1000 purchase gives 0.3, within the default limit of 0.5.
            double offSchedulePercent = result.TotalPurchase != 0 ? result.OffScheduleTotal / result.TotalPurchase : 0;
            if (offSchedulePercent > Data.MaxOffSchedule)
            {
                result.ValidationErrors.Add(Format("GSA.Validation.MaxOffSchedule", offSchedulePercent, Data.MaxOffSchedule));
            }

            if (result.AdjustedDiscount < Data.MinDiscount)
            {
                result.ValidationErrors.Add(Format("GSA.Validation.MinDiscount", result.AdjustedDiscount, Data.MinDiscount));
            }

            return result;
        }

        /// <summary>
        /// The localized template for the key receives the measured value as {0} and the limit as
        /// {1}, formatted with the current culture.
        /// </summary>
        private static string Format(string key, double value, double limit)
        {
            return string.Format(CultureInfo.CurrentCulture, Foundation.Globalization.GetText(key), value, limit);
        }

        private static GSA2Line Clone(GSA2Line line)
        {
            return new GSA2Line
            {
                Description = line.Description,
                Amount = line.Amount
            };
        }
    }

    public class GSA2Result
    {
        public double ListPrice;
        public double AdjustedDiscount;
        public double TortatiaMaterial;
        public double DiscountMoDraw;
        public double DiscountedMaterial;
        public double SteelSurcharge;
        public double Buyout;
        public double PaintUpcharge;
        public double NetPrice;
        public double Commission;
        public double AdminFee;
        public double MaterialIff;
        public double BeforeDiscount;
        public double Packaging;
        public double Freight;
        public double Installation;
        public double InstallationIff;
        public double StorageFees;
        public double OffScheduleTotal;
        public double TotalPurchase;
        public double GrandTotal;

        public List<GSA2Line> OffScheduleLines = new List<GSA2Line>();
        public List<GSA2Line> TaxLines = new List<GSA2Line>();
        public List<string> ValidationErrors = new List<string>();
        /// <summary>
        /// Calculate only ever adds to ValidationErrors, so a result is valid exactly when neither
        /// limit check fired.
        /// </summary>
        public bool IsValid => ValidationErrors.Count == 0;
    }
}
