/*
 * Prices the system power box and wiring. Current is motor count × 2.3 / 0.8, rounded up to a 30,
 * 60, 100 or 120 A tier. The curtain count is 2 for dual access and 1 otherwise. Power wire and
 * control cable lengths come from SafeRAK dimensions and each carriage's DimD and DimE, scaled by
 * 1.1 across aisles.
 */
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Power : Product
    {
        public SafeRAK SafeRAK { get; set; }

        public static Power Create(SafeRAK safeRAK)
        {
            return new Power
            {
                SafeRAK = safeRAK
            };
        }

        public override void Calculate(Quote quote)
        {
            int motorCount = SafeRAK.GetMotorCount();

            var current = motorCount * 2.3f / 0.8f;
            // The chain of ranges moves the current up one tier at a time. Zero motors gives 30;
            // 12 motors give 34.5, which becomes 60. Values above 120 are left as computed.
            if (current >= 0f && current <= 30f)
            {
                current = 30f;
            }

            if (current > 30f && current <= 60f)
            {
                current = 60f;
            }

            if (current > 60f && current <= 100f)
            {
                current = 100f;
            }

            if (current > 100f && current <= 120f)
            {
                current = 120f;
            }

            var curtain = SafeRAK.DualAccess ? 2 : 1;
            quote.Paint("", () =>
            {
                // The current is formatted as two digits, so 60 and a curtain of 1 give "60A1R".
                quote.AddProduct(1.0, SafeRAK.IndustrialPLC ? "SR32.CBA.PWRSF.{0:00}A{1}R" : "SR32.CBA.PWRBS.{0:00}A{1}R", current, curtain);
            });
            quote.AddProduct(1.0, "D37.560.006");
            quote.AddProduct(1.0, "SR32.SFTY.JMPR.04");
            CalculatePowerWire(quote);
        }

        private void CalculatePowerWire(Quote quote)
        {
            quote.Save();
            quote.SetCategory("Electrical / Wires");
            var mobileCarriages = SafeRAK.GetMobileCarriages();
            if (mobileCarriages.Count >= 1)
            {
                // The first carriage gets one run from the power box; each adjacent pair after it
                // gets its own run, so n carriages give n wire runs.
                CalculatePowerWireFirst(quote, mobileCarriages[0]);
            }

            if (mobileCarriages.Count >= 2)
            {
                for (var i = 0; i < mobileCarriages.Count - 1; i++)
                {
                    var mobileCarriage = mobileCarriages[i];
                    var nextCarriage = mobileCarriages[i + 1];
                    CalculatePowerWireBetween(quote, mobileCarriage, nextCarriage);
                }
            }

            quote.Restore();
        }

        private void CalculatePowerWireFirst(Quote quote, MobileCarriage carriage)
        {
            var wireLength = SafeRAK.DimC() + 24.0 + ((carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1);

            quote.AddProduct(1.0, "B67.319.410/{0:000}", wireLength / 12.0);
            quote.AddProduct(1.0, "B67.340.001/{0:000}", wireLength / 12.0);
        }

        private void CalculatePowerWireBetween(Quote quote, MobileCarriage carriageA, MobileCarriage carriageB)
        {
            // The run spans from carriage A's far edge (DimE, which includes any tandem) across
            // the aisles to carriage B's centre (DimD). This pair also gets an SR32.EW.CBL9 cable
            // with a 48-unit allowance.
            var wireLength = (2.0 * SafeRAK.DimC()) + 24.0 + ((carriageA.DimE() + SafeRAK.GetTotalAisleWidth() + carriageB.DimD()) * 1.1);

            quote.AddProduct(1.0, "B67.319.410/{0:000}", wireLength / 12.0);
            quote.AddProduct(1.0, "B67.340.001/{0:000}", wireLength / 12.0);
            var cableLength = (2.0 * SafeRAK.DimA()) + ((carriageA.DimE() + SafeRAK.GetTotalAisleWidth() + carriageB.DimD()) * 1.1) + 48.0;
            quote.AddProduct(1.0, "SR32.EW.CBL9.{0:000}", cableLength / 12.0);
        }
    }
}
