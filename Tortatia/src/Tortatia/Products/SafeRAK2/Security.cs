/*
 * Adds the electrical cables of a mobile system to a quote: one plug, one cable for the first
 * mobile carriage, and one cable for each neighbouring pair of carriages. All of them fall under
 * the wires category, set inside a Save/Restore pair.
 */
using MoDraw;

namespace Tortatia.Products.SafeRAK2
{
    public class Security : Product
    {
        public SafeRAKGen2 SafeRAK { get; set; }

        public static Security Create(SafeRAKGen2 safeRAK)
        {
            return new Security
            {
                SafeRAK = safeRAK,
            };
        }

        public override void Calculate(Quote quote)
        {
            quote.Save();

            quote.SetCategory("Electrical / Wires");

            var carriages = SafeRAK.GetMobileCarriages();

            //wire plug
            quote.AddProduct(1, "SR32.EW.CBL01.200");

            // With N carriages this adds 1 + (N - 1) cables; an empty list adds only the plug.
            if (carriages.Count >= 1)
                this.CalculateWireFirst(quote, carriages[0]);

            if (carriages.Count >= 2)
            {
                for (int i = 0; i < carriages.Count - 1; i++)
                {
                    var carriageA = carriages[i];
                    var carriageB = carriages[i + 1];
                    this.CalculateWireBetween(quote, carriageA, carriageB);
                }
            }

            quote.Restore();
        }

        private void CalculateWireFirst(Quote quote, MobileCarriage carriage)
        {
            // The span term is padded by 10 percent. For example, DimC 10, DimD 30, aisle width 40
            // and DimB 20 give 10 + 24 + 77 + 20 - 24 = 107, and 107 / 12 ≈ 8.92 fills the part
            // code.
            var x = this.SafeRAK.DimC() + 24 + (carriage.DimD() + this.SafeRAK.GetTotalAisleWidth()) * 1.1 + this.SafeRAK.DimB() - 24;

            quote.AddProduct(1, "SR32.EW.CBL01A.{0:000}", x / 12.0);
        }

        private void CalculateWireBetween(Quote quote, MobileCarriage carriageA, MobileCarriage carriageB)
        {
            var x = 2 * this.SafeRAK.DimA() + 24 + (carriageA.DimE() + this.SafeRAK.GetTotalAisleWidth() + carriageB.DimD()) * 1.1 + 48;

            quote.AddProduct(1, "SR32.EW.CBL101.{0:000}", x / 12.0);
        }
    }
}
