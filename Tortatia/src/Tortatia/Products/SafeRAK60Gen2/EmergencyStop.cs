/*
 * Adds the emergency-stop option of a SafeRAK60Gen2 to a Quote, carriage by carriage, as part
 * lines. For each carriage from GetMobileCarriages, CalculateCarriage opens one option and adds
 * two competing groups. Jumpers, side e-stops and side wires go under SetIncluded(InAisleEStop),
 * and a single e-stop goes under its negation. Side counts and wire lengths depend on the
 * carriage's position in GetCarriages and on its Trolleys and Sections. SafeRAK must be set, as
 * Create does, before Calculate runs.
 */
namespace Tortatia.Products.SafeRAK60Gen2
{
    using System;
    using global::MoDraw;

    public class EmergencyStop : Product
    {
        public SafeRAK60Gen2 SafeRAK { get; set; }

        public static EmergencyStop Create(SafeRAK60Gen2 safeRAK)
        {
            return new EmergencyStop
            {
                SafeRAK = safeRAK
            };
        }
        public override void Calculate(Quote quote)
        {
            foreach (var cart in SafeRAK.GetMobileCarriages())
            {
                CalculateCarriage(quote, cart);
            }
        }

        void CalculateCarriage(Quote quote, MobileCarriage carriage)
        {
            // The order of calls matters: the three side calls follow SetIncluded(InAisleEStop)
            // and the single e-stop follows SetIncluded(!InAisleEStop), so the two groups always
            // get opposite flags inside the same option.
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

        void CalculateSidesEStop(Quote quote, MobileCarriage carriage)
        {

            // The first carriage gets Trolleys.Count - 1 stops on this side; other carriages get
            // one for every second index from 2. With 5 trolleys that is 4 for the first carriage
            // against 2 (i = 2, 4) otherwise.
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

            // The last carriage gets Count - 1 stops; the others get one per odd index, so 5
            // trolleys give 2 (i = 1, 3).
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

        protected void CalculateSidesWires(Quote quote, MobileCarriage carriage)
        {
            // Save is matched by the Restore at the end, with the wire category set in between; a
            // return added between them would skip Restore.
            quote.Save();
            quote.SetCategory("Electrical / Wires");

            if (IsFirst(carriage))
            {
                // Reads Sections[0], so at least one section is required. Example: CarriageWidth2
                // 100 and a section length of 200 give 60 + 50 + 200 + 48 = 358; 358 / 12 = 29.83
                // rounds up to 30, which is passed for the {0:000} placeholder.
                double additionalLength = 60 + carriage.CarriageWidth2 / 2 + carriage.Sections[0].Length + 4 * 12;
                quote.AddProduct(1, "SR32.EW1.CBL104A.{0:000}", Math.Ceiling(additionalLength / 12));

                for (int i = 1; i < carriage.Sections.Count; i++)
                {
                    additionalLength = 24 + carriage.Sections[i].Length + 4 * 12;
                    quote.AddProduct(1, "SR32.EW.CBL104B.{0:000}", Math.Ceiling(additionalLength / 12));
                }
            }
            else
            {
                var l0 = carriage.Sections[0].Length;
                var l1 = carriage.Sections.Count > 1 ? carriage.Sections[1].Length : 0;

                double additionalLength = 60 + carriage.CarriageWidth2 / 2 + l0 + l1 + 4 * 12;
                quote.AddProduct(1, "SR32.EW1.CBL104A.{0:000}", Math.Ceiling(additionalLength / 12));

                // Not-first carriages cover two sections per cable, pairing (2,3), (4,5) and so
                // on; the bound Count - 1 keeps i + 1 a valid index.
                for (int i = 2; i < carriage.Sections.Count - 1; i += 2)
                {
                    additionalLength = 24 + carriage.Sections[i].Length + carriage.Sections[i + 1].Length + 6 * 12;
                    quote.AddProduct(1, "SR32.EW.CBL104B.{0:000}", Math.Ceiling(additionalLength / 12));
                }
            }

            if (IsLast(carriage))
            {
                // Unlike the 104A side, this uses the full CarriageWidth2, and tandem carriages
                // add TandemWidth2 and FlueSpacer2. The non-last branch computes the same first
                // cable and differs only in pairing (1,2), (3,4) and so on.
                double additionalLength = 60 + carriage.CarriageWidth2 + carriage.Sections[0].Length + 4 * 12;
                if (carriage.Tandem2) additionalLength += carriage.TandemWidth2 + carriage.FlueSpacer2;
                quote.AddProduct(1, "SR32.EW1.CBL103A.{0:000}", Math.Ceiling(additionalLength / 12));

                for (int i = 1; i < carriage.Sections.Count; i++)
                {
                    additionalLength = 24 + carriage.Sections[i].Length + 4 * 12;
                    quote.AddProduct(1, "SR32.EW.CBL103B.{0:000}", Math.Ceiling(additionalLength / 12));
                }
            }
            else
            {
                double additionalLength = 60 + carriage.CarriageWidth2 + carriage.Sections[0].Length + 4 * 12;
                if (carriage.Tandem2) additionalLength += carriage.TandemWidth2 + carriage.FlueSpacer2;
                quote.AddProduct(1, "SR32.EW1.CBL103A.{0:000}", Math.Ceiling(additionalLength / 12));

                for (int i = 1; i < carriage.Sections.Count - 1; i += 2)
                {
                    additionalLength = 24 + carriage.Sections[i].Length + carriage.Sections[i + 1].Length + 6 * 12;
                    quote.AddProduct(1, "SR32.EW.CBL103B.{0:000}", Math.Ceiling(additionalLength / 12));
                }
            }
            quote.Restore();
        }

        /// <summary>
        /// Position is found with IndexOf in GetCarriages, not GetMobileCarriages; a carriage
        /// missing from that list gives -1 and is neither first nor last, while a single carriage
        /// is both.
        /// </summary>
        bool IsFirst(MobileCarriage carriage) => SafeRAK.GetCarriages().IndexOf(carriage) == 0;

        bool IsLast(MobileCarriage carriage) => SafeRAK.GetCarriages().IndexOf(carriage) == SafeRAK.GetCarriages().Count - 1;
    }
}
