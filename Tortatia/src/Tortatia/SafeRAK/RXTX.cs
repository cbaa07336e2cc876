/*
 * Quotes the floor-level light-curtain option for one mobile carriage. Calculate opens that
 * option, adds the left and right transmitter and receiver parts, and adds centre parts when the
 * carriage is 840 or longer. It then calls CalculateWires before closing the option.
 * CalculateWires builds cable lengths in inches from the carriage's side distance, flue spacer,
 * tandem width, length and trolley count, and rounds each one up to whole feet. MobileCarriage
 * must be set before Calculate, which Create does.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Utilities;
using MoDraw;

namespace Tortatia.SafeRAK
{
    /// <summary>
    /// Keeps only its carriage, and every length is read from that carriage at quote time, so later
    /// changes to the carriage are picked up.
    /// </summary>
    public class RXTX : Product
    {
        public MobileCarriage MobileCarriage { get; set; }

        /// <summary>
        /// 840 inches is 70 feet; at or beyond this length, centre transmitters, receivers and
        /// CBL106 cables are added.
        /// </summary>
        private bool IsCarriageLength70Feet => MobileCarriage.GetLength() >= 840.0;

        public static RXTX Create(MobileCarriage carriage)
        {
            return new RXTX
            {
                MobileCarriage = carriage
            };
        }

        public override void Calculate(Quote quote)
        {
            // All light-curtain parts and wires are quoted inside the floor-level option, which is
            // marked as included.
            quote.BeginOption(SafeRAKOpts.OptFloorLevel);
            quote.SetIncluded(true);
            quote.AddProduct(1.0, "SR32.CAT2.FLS.RX.LEFT");
            quote.AddProduct(1.0, "SR32.CAT2.FLS.RX.RIGHT");
            quote.AddProduct(1.0, "SR32.CAT2.FLS.TX.LEFT");
            quote.AddProduct(1.0, "SR32.CAT2.FLS.TX.RIGHT");
            // This is the same 840 test that adds the CBL106 cables in CalculateWires, so the
            // centre parts and their cables are quoted together.
            if (IsCarriageLength70Feet)
            {
                quote.AddProduct(1.0, "SR32.CAT2.FLS.TX.CT.LEFT");
                quote.AddProduct(1.0, "SR32.CAT2.FLS.TX.CT.RIGHT");
                quote.AddProduct(1.0, "SR32.CAT2.FLS.RX.CT.LEFT");
                quote.AddProduct(1.0, "SR32.CAT2.FLS.RX.CT.RIGHT");
            }

            // Called before EndOption so the cables fall inside the floor-level option.
            CalculateWires(quote);
            quote.EndOption();
        }

        public void CalculateWires(Quote quote)
        {
            var leftDistance = MobileCarriage.GetLeftDistance();
            // Both side distances come from the same call, so left and right runs are symmetric.
            var rightDistance = MobileCarriage.GetLeftDistance();

            var flueSpacer = MobileCarriage.FlueSpacer2;
            var tandemWidth = MobileCarriage.TandemWidth2;
            var length = MobileCarriage.GetLength();
            var count = MobileCarriage.Trolleys.Count;

            // Each length is inches plus 60 of slack, rounded up to feet. A left distance of 30
            // gives 90 inches, which becomes 8 feet and fills the three-digit field as 008.
            var cblSr32Eh108A000 = Utility.Inches2Feet(60.0 + leftDistance);
            var cblSr32Eh109A000 = Utility.Inches2Feet(60.0 + rightDistance + flueSpacer + tandemWidth + 24.0);
            // The sum of both side distances is counted twice, and each trolley adds 24. For
            // length 600, sides 30 and 30 and 3 trolleys: 60 + 600 + 60 + 60 + 72 = 852, which is
            // 71 feet.
            var cblSr32Eh110A000 = Utility.Inches2Feet(60.0 + length + (leftDistance + rightDistance) + (leftDistance + rightDistance) + (count * 24.0));
            var cblSr32EwCbl107A000 = Utility.Inches2Feet(60.0 + length + (leftDistance + rightDistance) + (leftDistance + rightDistance) + length + tandemWidth + (count * 24.0));
            // The CBL106 runs cover only half the carriage length. For length 900, left 30 and 3
            // trolleys: 60 + 450 + 30 + 72 + 24 = 636, which is 53 feet.
            var cblSr32EwCbl106000 = Utility.Inches2Feet(60.0 + (length / 2.0) + leftDistance + (count * 24.0) + 24.0);
            var cblSr32EwCbl106000B = Utility.Inches2Feet(60.0 + (length / 2.0) + rightDistance + flueSpacer + tandemWidth + (count * 24.0) + 24.0);
            // The category is set between Save and Restore, so it covers only these cable lines.
            quote.Save();
            quote.SetCategory("Electrical / Wires");
            quote.AddProduct(1.0, "SR32.EW.CBL108A.{0:000}", cblSr32Eh108A000);
            quote.AddProduct(1.0, "SR32.EW.CBL109A.{0:000}", cblSr32Eh109A000);
            quote.AddProduct(1.0, "SR32.EW.CBL110A.{0:000}", cblSr32Eh110A000);
            quote.AddProduct(1.0, "SR32.EW.CBL107A.{0:000}", cblSr32EwCbl107A000);
            if (IsCarriageLength70Feet)
            {
                quote.AddProduct(1.0, "SR32.EW.LEFT.CBL106.{0:000}", cblSr32EwCbl106000);
                quote.AddProduct(1.0, "SR32.EW.RIGHT.CBL106.{0:000}", cblSr32EwCbl106000B);
            }

            quote.Restore();
        }
    }
}
