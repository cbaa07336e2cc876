/*
 * Prices the floor-level RX/TX sensors and their cables for one mobile carriage, inside the
 * floor-level option marked as included. Carriages of 840 (70 * 12) or longer get four extra CT
 * sensors and two extra cables. Cable lengths are sums of carriage distances plus fixed
 * allowances, converted with Utility.Inches2Feet.
 */
using Foundation.Drawing;
using MoDraw;
using Tortatia.Utilities;

namespace Tortatia.Products.SafeRAK2
{
    public class RXTX : global::MoDraw.Product
    {
        public MobileCarriage MobileCarriage { get; set; }

        /// <summary>
        /// 70 * 12 = 840, so a carriage exactly 840 long already counts.
        /// </summary>
        private bool IsCarriageLength70Feet => MobileCarriage.GetLength() >= 70 * 12;

        public static RXTX Create(MobileCarriage carriage) => 
            new RXTX { MobileCarriage = carriage };

        /// <summary>
        /// Builds the same object as Create.
        /// </summary>
        public static RXTX CreateGen2(MobileCarriage carriage) => 
            new RXTX { MobileCarriage = carriage };

        public override void Calculate(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptFloorLevel);
            quote.SetIncluded(true);
            {
                quote.Save();
                quote.SetCategory("Electrical");
                quote.AddProduct(1, "SR32.CAT2.FLS.RX.LEFT");
                quote.AddProduct(1, "SR32.CAT2.FLS.RX.RIGHT");
                quote.AddProduct(1, "SR32.CAT2.FLS.TX.LEFT");
                quote.AddProduct(1, "SR32.CAT2.FLS.TX.RIGHT");

                if (IsCarriageLength70Feet)
                {
                    quote.AddProduct(1, "SR32.CAT2.FLS.TX.CT.LEFT");
                    quote.AddProduct(1, "SR32.CAT2.FLS.TX.CT.RIGHT");

                    quote.AddProduct(1, "SR32.CAT2.FLS.RX.CT.LEFT");
                    quote.AddProduct(1, "SR32.CAT2.FLS.RX.CT.RIGHT");
                }

                // The Electrical category is restored before CalculateWires, which scopes its own
                // wire category.
                quote.Restore();
                CalculateWires(quote);
            }
            quote.EndOption();
        }

        public void CalculateWires(Quote quote)
        {
            var dimkLeft = MobileCarriage.GetLeftDistance();
            var dimkRight = MobileCarriage.GetLeftDistance();

            var dimp = MobileCarriage.FlueSpacer2;
            var dimq = MobileCarriage.TandemWidth2;

            var dimR = MobileCarriage.GetLength();
            var countTrolley = MobileCarriage.Trolleys.Count;

            // Each length starts from an allowance of 60; the extra braces only limit variable
            // scope.
            var dimS = Utility.Inches2Feet(60 + dimkLeft);
            {
                var dimT = Utility.Inches2Feet(60 + dimkRight + dimp + dimq + 24);

                // Adds the two side distances twice plus 24 per trolley, e.g. 3 trolleys add 72;
                // Dimv below is this plus FlueSpacer2 and TandemWidth2.
                var Dimu = Utility.Inches2Feet(60 + dimR + (dimkLeft + dimkRight) + (dimkLeft + dimkRight) + (countTrolley * 24));
                {
                    var Dimv = Utility.Inches2Feet(60 + dimR + (dimkLeft + dimkRight) + (dimkLeft + dimkRight) + dimp + dimq + (countTrolley * 24));
                    // Dimy and Dimz use half the carriage length and are added only for carriages
                    // of 840 or longer.
                    var Dimy = Utility.Inches2Feet(60 + dimR / 2 + dimkLeft + (countTrolley * 24) + 24);
                    var Dimz = Utility.Inches2Feet(60 + dimR / 2 + dimkRight + dimp + dimq + (countTrolley * 24) + 24);

                    quote.Save();
                    quote.SetCategory("Electrical / Wires");
                    quote.AddProduct(1, "SR32.EW1.CBL108A.{0:000}", dimS);
                    quote.AddProduct(1, "SR32.EW1.CBL109A.{0:000}", dimT);
                    quote.AddProduct(1, "SR32.EW1.CBL110A.{0:000}", Dimu);
                    quote.AddProduct(1, "SR32.EW1.CBL107A.{0:000}", Dimv);

                    if (IsCarriageLength70Feet)
                    {
                        quote.AddProduct(1, "SR32.EW.LEFT.CBL106.{0:000}", Dimy);
                        quote.AddProduct(1, "SR32.EW.RIGHT.CBL106.{0:000}", Dimz);
                    }

                    quote.Restore();
                }
            }
        }
    }
}
