/*
 * Prices the power supply and wiring of a SafeRAK Gen2 system. Calculate sizes a supply part from
 * the motor count, then CalculatePowerWire walks the mobile carriages in list order. The first
 * carriage gets its own cable run and each adjacent pair gets a connecting run. Every length is
 * divided by 12 into a three-digit code field. Wire parts go under a temporary category that is
 * restored afterwards.
 */
using MoDraw;

namespace Tortatia.Products.SafeRAK2
{
    public class Power : global::MoDraw.Product
    {
        public SafeRAKGen2 SafeRAK { get; set; }

        public static Power Create(SafeRAKGen2 safeRAK) =>
            new Power()
            {
                SafeRAK = safeRAK
            };

        public override void Calculate(Quote quote)
        {
            var count = SafeRAK.GetMotorCount();
            // Each motor counts as 2.3 amps and the total is divided by 0.8, e.g. 10 motors give
            // 28.75 and 11 motors give about 31.6.
            var amp = (count * 2.3f) / .8f;

            // Rounds up to a supply size of 30, 60, 100 or 120; once raised to a size a value
            // fails the next test, and a value above 120 stays as computed.
            if (amp >= 0 && amp <= 30) amp = 30;
            if (amp > 30 && amp <= 60) amp = 60;
            if (amp > 60 && amp <= 100) amp = 100;
            if (amp > 100 && amp <= 120) amp = 120;

            quote.Paint("", () =>
            {
                quote.AddProduct(1, "SR32.CBA2.PWRSF.{0:#}A", amp);
            });

            CalculatePowerWire(quote);
        }

        protected void CalculatePowerWire(Quote quote)
        {
            quote.Save();
            quote.SetCategory("Electrical / Wires");

            var carriages = SafeRAK.GetMobileCarriages();

            // n carriages give one first run and n-1 connecting runs; an empty list adds no wire.
            if(carriages.Count >= 1)
                CalculatePowerWireFirst(quote, carriages[0]);

            if (carriages.Count >= 2)
                for (int i = 0; i < carriages.Count - 1; i++)
			    {
                    var carriageA = carriages[i];
                    var carriageB = carriages[i+1];
                    CalculatePowerWireBetween(quote, carriageA, carriageB);
                }

            quote.Restore();
        }

        protected void CalculatePowerWireFirst(Quote quote, MobileCarriage carriage)
        {
            // Depth plus aisle width is padded by 10 percent, e.g. DimC 100, DimD 50 and aisle 40
            // give 100 + 24 + 90 * 1.1 = 223, and 223 / 12 ≈ 18.6 prints as 019.
            var dimE = SafeRAK.DimC() + 24 + (carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1;
            var dimL = 2 * SafeRAK.DimA() + (2 * carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1 + 48;
            var dimF = SafeRAK.DimA() + 2 * carriage.DimD() + 12;

            var dimM = SafeRAK.DimA() + (2 * carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1;
            var dimN = SafeRAK.DimA() + (2 * carriage.DimD() + SafeRAK.GetTotalAisleWidth()) * 1.1 + 48;

            quote.AddProduct(1, "B67.319.410/{0:000}", dimE / 12);
            quote.AddProduct(1, "B67.340.001/{0:000}", dimE / 12);

            quote.AddProduct(1, "SR32.EW1.CBL6.{0:000}", dimL / 12);

            quote.AddProduct(1, "SR32.EW.CBL02A.{0:000}", dimF / 12);
            quote.AddProduct(1, "SR32.EW.CBL03A.{0:000}", dimF / 12);

            quote.AddProduct(1, "SR32.EW1.CBL04.{0:000}", dimM / 12);
            quote.AddProduct(1, "SR32.EW1.CBL05.{0:000}", dimM / 12);

            // Dual access adds a second, longer pair of the same cables, extended by the summed
            // lengths of this carriage's sections.
            if(SafeRAK.DualAccess)
            {
                double bayLength = 0;

                foreach (var section in carriage.Sections)
                    bayLength += section.Length;

                quote.AddProduct(1, "SR32.EW.CBL02A.{0:000}", (dimF + bayLength) / 12);
                quote.AddProduct(1, "SR32.EW.CBL03A.{0:000}", (dimF + bayLength) / 12);
            }

            if(SafeRAK.AlarmInterface)
            {
                quote.AddProduct(1, "SR32.EW1.CBL07.{0:000}", dimN / 12);
                quote.AddProduct(1, "SR32.EW1.CBL08.{0:000}", SafeRAK.DimA() / 12);
            }
        }

        protected void CalculatePowerWireBetween(Quote quote, MobileCarriage carriageA, MobileCarriage carriageB)
        {
            // Sums carriage A's DimE, the aisle width and carriage B's DimD with 10 percent
            // padding, and counts DimC twice.
            var dimE = 2 * SafeRAK.DimC() + 24 + (carriageA.DimE() + SafeRAK.GetTotalAisleWidth() + carriageB.DimD()) * 1.1;
            var dimL = 2 * SafeRAK.DimA() + (carriageA.DimE() + SafeRAK.GetTotalAisleWidth() + carriageB.DimD()) * 1.1 + 48;

            quote.AddProduct(1, "B67.319.410/{0:000}", dimE / 12);
            quote.AddProduct(1, "B67.340.001/{0:000}", dimE / 12);

            quote.AddProduct(1, "SR32.EW1.CBL9.{0:000}", dimL / 12);
        }
    }
}
