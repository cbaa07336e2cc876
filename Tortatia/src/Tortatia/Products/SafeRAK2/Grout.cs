/*
 * Adds grout bags for a SafeRAK Gen2 system to a quote. Calculate picks a per-bag length from the
 * rail type, and CalculateBag divides the summed rail widths by it.
 */
using System;

namespace Tortatia.Products.SafeRAK2
{
    public class Grout : global::MoDraw.Product
    {
        #region Methods

        public static Grout Create(SafeRAKGen2 safeRAK)
        {
            return new Grout
            {
                SafeRAK = safeRAK,
            };
        }

        public override void Calculate(global::MoDraw.Quote quote)
        {
            // Only Embedded and Seismic rails add grout; any other rail type adds nothing.
            switch (SafeRAK.RailType)
            {
                case Rail.RailTypeEnum.Embedded:
                    CalculateBag(quote, 196.8);
                    break;
                case Rail.RailTypeEnum.Seismic:
                    CalculateBag(quote, 56.4);
                    break;
            }
        }

        private void CalculateBag(global::MoDraw.Quote quote, double lengthBag)
        {
            // With NoGrout set, no grout line is added at all, not even the two extra bags.
            if (SafeRAK.NoGrout)
            {
                return;
            }

            double totalLength = 0;
            foreach (Rail rail in SafeRAK.Rails)
            {
                totalLength += rail.Width;
            }

            // For example, rails totalling 400 with a 196.8 bag length give 2.03, which rounds up
            // to 3.
            int quantity = (int)Math.Ceiling(totalLength / lengthBag);

            // Two bags are always added on top of the rounded count, so the example quotes 5, and
            // a zero total length still quotes 2.
            quantity += 2;
            quote.AddProduct(quantity, "C10.312.002");
        }

        #endregion

        #region Properties

        public SafeRAKGen2 SafeRAK { get; set; }

        #endregion
    }
}
