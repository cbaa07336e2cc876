/*
 * Quotes emergency stops for each mobile carriage of the SafeRAK. Inside the in-aisle option every
 * carriage adds two alternatives, and SetIncluded marks which one counts: with InAisleEStop, the
 * side jumpers, side stops and side cables; otherwise a single stop. The side counts and cable
 * runs depend on whether the carriage is first or last in GetCarriages. Cable lengths are in
 * inches and are rounded up to whole feet in the part code.
 */
using MoDraw;
using System;

namespace Tortatia.SafeRAK
{
    public class EmergencyStop : Product
    {
        public SafeRAK SafeRAK { get; set; }

        public static EmergencyStop Create(SafeRAK safeRAK)
        {
            return new EmergencyStop
            {
                SafeRAK = safeRAK
            };
        }

        public override void Calculate(Quote quote)
        {
            foreach (var carriage in SafeRAK.GetMobileCarriages())
            {
                CalculateCarriage(quote, carriage);
            }
        }

        void CalculateCarriage(Quote quote, MobileCarriage carriage)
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

        void CalculateSingleEStop(Quote quote, MobileCarriage carriage)
        {
            quote.AddProduct(1, "SR32.ESTPA.02", "");
        }

        void CalculateSidesJumpers(Quote quote, MobileCarriage carriage)
        {
            quote.AddProduct(2, "SR32.SFTY.JMPR.03", "");
        }

        /// <summary>
        /// The two sides are counted separately. A side belonging to a first or last carriage gets
        /// a stop for every trolley after the first, so 4 trolleys give 3. Otherwise the stops
        /// alternate: the first side uses indexes 2, 4 and so on, and the second side uses 1, 3 and
        /// so on, so 4 trolleys give 1 and 2.
        /// </summary>
        void CalculateSidesEStop(Quote quote, MobileCarriage carriage)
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
                for (int i = 2; i < carriage.Trolleys.Count; i += 2)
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
                for (int i = 1; i < carriage.Trolleys.Count; i += 2)
                {
                    quote.AddProduct(1, "SR32.ESTPA.02", "");
                }
            }
        }


        void CalculateSidesWires(Quote quote, MobileCarriage carriage)
        {
            quote.Save();
            quote.SetCategory("Electrical / Wires");

            // A carriage with no sections counts 0 for the first section length.
            var firstSectionLength = carriage.Sections.Count > 0 ? carriage.Sections[0].Length : 0.0;

            // For the first carriage, cable A is 72 + half the carriage width + the first section
            // + 48. A width of 36 and a section of 96 give 234, and ceil(234 / 12) = 20, so the
            // code is SR32.EW.CBL104A.020. Each later section gets its own B cable.
            if (IsFirst(carriage))
            {
                // 6' of return, 24" carriage, ...
                double length = 72 + carriage.CarriageWidth2 / 2 + firstSectionLength + 48;
                quote.AddProduct(1, "SR32.EW.CBL104A.{0:000}", Math.Ceiling(length / 12));

                for (int i = 1; i < carriage.Sections.Count; i++)
                {
                    length = 24 + carriage.Sections[i].Length + 48;
                    quote.AddProduct(1, "SR32.EW.CBL104B.{0:000}", Math.Ceiling(length / 12));
                }
            }
            else
            {
                // Here cable A also covers the second section. The B cables pair sections from
                // index 2 (2 and 3, then 4 and 5) with 72 instead of 48. The loop stops before
                // Count - 1 so that i + 1 stays in range.
                var secondSectionLength = carriage.Sections.Count > 1 ? carriage.Sections[1].Length : 0.0;
                double length = 72 + carriage.CarriageWidth2 / 2 + firstSectionLength + secondSectionLength + 48;
                quote.AddProduct(1, "SR32.EW.CBL104A.{0:000}", Math.Ceiling(length / 12));

                for (int i = 2; i < carriage.Sections.Count - 1; i += 2)
                {
                    length = 24 + carriage.Sections[i].Length + carriage.Sections[i + 1].Length + 72;
                    quote.AddProduct(1, "SR32.EW.CBL104B.{0:000}", Math.Ceiling(length / 12));
                }
            }

            // The 103 cables use the full carriage width rather than half, and a Tandem2 carriage
            // adds TandemWidth2 and FlueSpacer2 to cable A.
            if (IsLast(carriage))
            {
                // 6' of return, 24" carriage, ...
                double length = 72 + carriage.CarriageWidth2 + firstSectionLength + 48;
                
                if (carriage.Tandem2)
                    length += carriage.TandemWidth2 + carriage.FlueSpacer2;

                quote.AddProduct(1, "SR32.EW.CBL103A.{0:000}", Math.Ceiling(length / 12));

                for (int i = 1; i < carriage.Sections.Count; i++)
                {
                    length = 24 + carriage.Sections[i].Length + 48;
                    quote.AddProduct(1, "SR32.EW.CBL103B.{0:000}", Math.Ceiling(length / 12));
                }
            }
            else
            {
                double length = 72 + carriage.CarriageWidth2 + firstSectionLength + 48;

                if (carriage.Tandem2)
                    length += carriage.TandemWidth2 + carriage.FlueSpacer2;

                quote.AddProduct(1, "SR32.EW.CBL103A.{0:000}", Math.Ceiling(length / 12));

                // Pairs start at index 1 on this side (1 and 2, then 3 and 4), one position
                // earlier than on the 104 side.
                for (int i = 1; i < carriage.Sections.Count - 1; i += 2)
                {
                    length = 24 + carriage.Sections[i].Length + carriage.Sections[i + 1].Length + 72;
                    quote.AddProduct(1, "SR32.EW.CBL103B.{0:000}", Math.Ceiling(length / 12));
                }
            }

            quote.Restore();
        }

        /// <summary>
        /// First and last are decided by the carriage's index in GetCarriages, not by its position
        /// in the GetMobileCarriages loop.
        /// </summary>
        bool IsFirst(MobileCarriage carriage)
        {
            return SafeRAK.GetCarriages().IndexOf(carriage) == 0;
        }

        bool IsLast(MobileCarriage carriage)
        {
            return SafeRAK.GetCarriages().IndexOf(carriage) == SafeRAK.GetCarriages().Count - 1;
        }
    }
}
