/*
 * Adds the SafeRAK electrical cables to a quote under the Electrical / Wires category. These are
 * one fixed cable, one run sized to the first mobile carriage and one run for each adjacent pair
 * of carriages. Save and Restore bracket the category change.
 */
using System.Collections.Generic;
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Security : Product
    {
        public SafeRAK SafeRAK { get; set; }

        public static Security Create(SafeRAK safeRAK)
        {
            return new Security()
            {
                SafeRAK = safeRAK,
            };
        }


        public override void Calculate(Quote quote)
        {
            quote.Save();
            quote.SetCategory("Electrical / Wires");
            List<MobileCarriage> mobileCarriages = SafeRAK.GetMobileCarriages();
            quote.AddProduct(1, "SR32.EW.CBL01.200");
            // With no mobile carriages, only the fixed cable is added. With n carriages, n - 1
            // runs between carriages follow the first run.
            if (mobileCarriages.Count >= 1)
                CalculateWireFirst(quote, mobileCarriages[0]);
            if (mobileCarriages.Count >= 2)
                for (int i = 0; i < mobileCarriages.Count - 1; i++)
                {
                    var carriageA = mobileCarriages[i];
                    var carriageB = mobileCarriages[i + 1];
                    CalculateWireBetween(quote, carriageA, carriageB);
                }

            quote.Restore();
        }

        private void CalculateWireFirst(Quote quote, MobileCarriage carriage)
        {
            // Lengths are summed in inches, with the carriage-and-aisle travel part padded by 10%
            // (×1.1). Dividing by 12 gives feet for the three-digit part code, so 120 inches gives
            // the suffix 010.
            double width = SafeRAK.DimC() + 24 + (carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1 + (SafeRAK.DimB() - 24);
            quote.AddProduct(1, "SR32.EW.CBL01A.{0:000}", width / 12);
        }

        private void CalculateWireBetween(Quote quote, MobileCarriage carriageA, MobileCarriage carriageB)
        {
            double width =
                2 * SafeRAK.DimA() +
                24 +
                (carriageA.DimE() + SafeRAK.GetTotalAisleWidth() + carriageB.DimD()) * 1.1 +
                2 * 24;
            quote.AddProduct(1, "SR32.EW.CBL101.{0:000}", width / 12);
        }
    }
}
