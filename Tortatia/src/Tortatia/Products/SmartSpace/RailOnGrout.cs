/*
 * Quotes a rail set on grout. Each 24/48 piece gets a seismic or standard rail part, and the rail
 * is split again at 12/54 for the 601.401 part. Shims are added in proportion to length when the
 * floor has them, and anti-tip parts are added when HasAntiTip is set. ModularFloor must be
 * assigned before Calculate.
 */
using MoDraw;
using System.Collections.Generic;

namespace Tortatia.Products.SmartSpace
{
    public class RailOnGrout : Rail
    {
        public override void Calculate(Quote quote)
        {
            // One brick that could be split into many until 4 feet is reached
            foreach (var subRailLength in GetSubLengths())
            {
                // The seismic choice is read from ModularFloor for every piece, so all pieces of
                // one rail use the same family.
                if (ModularFloor.SeismicRail)
                {
                    quote.AddProduct(1, "SSP.601.55X.{0:8TH}", subRailLength);
                }
                else
                {
                    quote.AddProduct(1, "SSP.450.{0:0000_8TH}", subRailLength);
                }
            }

            // Many sub-rails
            foreach (var subMarriageLength in Utilities.Utility.SubLengths(Length, 12, 54))
            {
                quote.AddProduct(1, "SSP.601.401.{0:0000_8TH}", subMarriageLength);
            }

            if (ModularFloor.HasShims)
            {
                // Shims are 0.29 per foot. A 96-inch rail gives 0.29 * 8 = 2.32.
                quote.AddProduct(0.29 * (Length / 12.0), "D19.360.001");
            }

            CalculateAntiTip(quote);
        }

        public override List<double> GetSubLengths()
        {
            return Utilities.Utility.SubLengths(Length, 24, 48);
        }

        /// <summary>
        /// Uses the same 24/48 split as GetSubLengths, so each rail piece gets one anti-tip part of
        /// matching length.
        /// </summary>
        private void CalculateAntiTip(Quote quote)
        {
            if (!HasAntiTip)
            {
                return;
            }

            foreach (var subRailLength in Utilities.Utility.SubLengths(Length, 24, 48))
            {
                if (ModularFloor.SeismicRail)
                {
                    quote.AddProduct(1, "SSP.601.05X.{0:8TH}", subRailLength);
                }
                else
                {
                    quote.AddProduct(1, "SSP.456.{0:0000_8TH}", subRailLength);
                }
            }
        }
    }
}
