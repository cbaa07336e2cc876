/*
 * Adds emergency-stop parts and their wire lengths to a quote for each mobile carriage of a
 * SafeRAKGen2. For each carriage, Calculate opens one quote option holding two alternative groups:
 * in-aisle side parts and wires, or a single stop unit. The groups are marked included according
 * to SafeRAK.InAisleEStop. Side counts and wire layouts depend on whether the carriage is first or
 * last in SafeRAK.GetCarriages(), so that list's order matters. The Quote calls are paired:
 * BeginOption with EndOption, Save with Restore.
 */
using System;
using MoDraw;

namespace Tortatia.Products.SafeRAK2
{
    public class EmergencyStop : Product
    {
        public SafeRAKGen2 SafeRAK { get; set; }

        /// <summary>
        /// Assigns SafeRAK, which Calculate and the first/last checks read.
        /// </summary>
        public static EmergencyStop Create(SafeRAKGen2 safeRAK)
        {
            return new EmergencyStop
            {
                SafeRAK = safeRAK,
            };
        }

        public override void Calculate(Quote quote)
        {
            foreach (var c in SafeRAK.GetMobileCarriages())
            {
                CalculateCarriage(quote, c);
            }
        }

        /// <summary>
        /// The two SetIncluded calls pass opposite values, so for either InAisleEStop setting
        /// exactly one of the two groups is marked included.
        /// </summary>
        private void CalculateCarriage(Quote quote, MobileCarriage carriage)
        {
            quote.BeginOption(SafeRAKOpts.OptEStopInAisle);

            quote.SetIncluded(SafeRAK.InAisleEStop);
            CalculateSidesJumpers(quote, carriage);
            CalculateSidesEStop(quote, carriage);
            CalculateSidesWires(quote, carriage);

            quote.SetIncluded(!SafeRAK.InAisleEStop);
            CalculateSingleEStop(quote, carriage);

            quote.EndOption();
        }

        private void CalculateSingleEStop(Quote quote, MobileCarriage carriage)
        {
            quote.AddProduct(1, "SR32.ESTPA.02", "");
        }

        private void CalculateSidesJumpers(Quote quote, MobileCarriage carriage)
        {
            quote.AddProduct(2, "SR32.SFTY.JMPR.03", "");
        }

        /// <summary>
        /// Adds one stop part per AddProduct call for each side. On the first carriage the first
        /// side gets n − 1 parts; otherwise it takes every second index from 2, giving floor((n −
        /// 1)/2). On the last carriage the last side gets n − 1; otherwise it takes indices 1, 3,
        /// …, giving floor(n/2). With n = 5 a middle carriage gets 2 + 2 = 4, and a lone carriage,
        /// being both first and last, gets 4 + 4 = 8. With zero or one trolley nothing is added.
        /// </summary>
        private void CalculateSidesEStop(Quote quote, MobileCarriage carriage)
        {
            if (IsFirst(carriage))
            {
                for (int i = 1; i < carriage.Trolleys.Count; i++)
                {
                    quote.AddProduct(1, "SR32.ESTPA.02", "");
                }
            }
            else
            {
                for (int i = 2; i < carriage.Trolleys.Count; i+=2)
                {
                    quote.AddProduct(1, "SR32.ESTPA.02", "");
                }
            }

            if (IsLast(carriage))
            {
                for (int i = 1; i < carriage.Trolleys.Count; i++)
                {
                    quote.AddProduct(1, "SR32.ESTPA.02", "");
                }
            }
            else
            {
                for (int i = 1; i < carriage.Trolleys.Count; i+=2)
                {
                    quote.AddProduct(1, "SR32.ESTPA.02", "");
                }
            }
        }

        protected void CalculateSidesWires(Quote quote, MobileCarriage carriage)
        {
            // SetCategory sits between this Save and the Restore at the end, so the wire parts are
            // added under the "Electrical / Wires" category; the two calls stay paired.
            quote.Save();
            quote.SetCategory("Electrical / Wires");

            if (IsFirst(carriage))
            {
                // The first carriage gets one lead cable plus one cable per further section. Each
                // length is divided by 12 and rounded up for the value passed with the code
                // pattern. For example, CarriageWidth2 = 96 and section length 240 give 72 + 48 +
                // 240 + 48 = 408, hence 34; a length of 409 would give 35.
                double l = 72 + carriage.CarriageWidth2 / 2.0 + carriage.Sections[0].Length + 48;
                quote.AddProduct(1, "SR32.EW1.CBL104A.{0:000}", Math.Ceiling(l / 12.0));

                for (int i = 1; i < carriage.Sections.Count; i++)
                {
                    l = 24 + carriage.Sections[i].Length + 48;
                    quote.AddProduct(1, "SR32.EW.CBL104B.{0:000}", Math.Ceiling(l / 12.0));
                }
            }
            else
            {
                // Other carriages share cables between pairs of sections. The lead cable covers
                // sections 0 and 1 (section 1 counts as 0 when absent), then each further cable
                // covers sections (2,3), (4,5), … with 72 added instead of 48. With 6 sections, i
                // takes the values 2 and 4.
                double l1 = carriage.Sections[0].Length;
                double l2 = carriage.Sections.Count > 1 ? carriage.Sections[1].Length : 0;

                double l = 72 + carriage.CarriageWidth2 / 2.0 + l1 + l2 + 48;

                quote.AddProduct(1, "SR32.EW1.CBL104A.{0:000}", Math.Ceiling(l / 12.0));

                for (int i = 2; i < carriage.Sections.Count - 1; i+=2)
                {
                    l = 24 + carriage.Sections[i].Length + carriage.Sections[i + 1].Length + 72;
                    quote.AddProduct(1, "SR32.EW.CBL104B.{0:000}", Math.Ceiling(l / 12.0));
                }
            }

            if (IsLast(carriage))
            {
                // This side uses the full CarriageWidth2 rather than half, and a tandem adds
                // TandemWidth2 and FlueSpacer2 to the lead cable only.
                double l = 72 + carriage.CarriageWidth2 + carriage.Sections[0].Length + 48;
                if (carriage.Tandem2)
                {
                    l += carriage.TandemWidth2 + carriage.FlueSpacer2;
                }

                quote.AddProduct(1, "SR32.EW1.CBL103A.{0:000}", Math.Ceiling(l / 12.0));

                for (int i = 1; i < carriage.Sections.Count; i++)
                {
                    l = 24 + carriage.Sections[i].Length + 48;
                    quote.AddProduct(1, "SR32.EW.CBL103B.{0:000}", Math.Ceiling(l / 12.0));
                }
            }
            else
            {
                double l = 72 + carriage.CarriageWidth2 + carriage.Sections[0].Length + 48;
                if (carriage.Tandem2)
                {
                    l += carriage.TandemWidth2 + carriage.FlueSpacer2;
                }

                quote.AddProduct(1, "SR32.EW1.CBL103A.{0:000}", Math.Ceiling(l / 12.0));

                // Pairs here start at section 1: (1,2), (3,4), …, one step off from the pairing
                // used on the first side.
                for (int i = 1; i < carriage.Sections.Count - 1; i+=2)
                {
                    l = 24 + carriage.Sections[i].Length + carriage.Sections[i + 1].Length + 72;
                    quote.AddProduct(1, "SR32.EW.CBL103B.{0:000}", Math.Ceiling(l / 12.0));
                }
            }
            quote.Restore();
        }

        /// <summary>
        /// Position comes from GetCarriages(), not from the GetMobileCarriages() list that
        /// Calculate walks; when the list holds a single carriage, that carriage is both first and
        /// last.
        /// </summary>
        private bool IsFirst(MobileCarriage carriage)
        {
            return SafeRAK.GetCarriages().IndexOf(carriage) == 0;
        }

        private bool IsLast(MobileCarriage carriage)
        {
            return SafeRAK.GetCarriages().IndexOf(carriage) == SafeRAK.GetCarriages().Count - 1;
        }
    }
}
