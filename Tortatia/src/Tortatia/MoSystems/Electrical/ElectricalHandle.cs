/*
 * Quotes keypad kits and their wires for every carriage handle inside one shared quote. Calculate
 * walks all carriages; each carriage quotes its front handle and, on dual-access systems, its back
 * handle; each handle with a keypad adds one kit plus one wire sized from the carriage.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Tortatia.Utilities;
using Utils.Core;
using Utils.Core3D;
using Utility = Tortatia.Utilities.Utility;

namespace Tortatia.MoSystems.Electrical
{
    public class ElectricalHandle
    {
        public const string LABEL = "KEYPAD";
        public const string LABEL_PINLCD = "KEYPAD_PINLCD";
        public const string LABEL_LCD = "KEYPAD_LCD";
        public const string LABEL_STD = "KEYPAD_STD";
        public static void Calculate(MoMoney.BOM BOM, BaseSystem system)
        {
            BOM.BeginQuote();
            global::MoDraw.Quote quote = BOM.GetCurrentQuote();

            foreach (Carriage carriage in system.GetAllCarriages())
            {
                Calculate(quote, carriage);
            }

            BOM.EndQuote();
        }

        private static void Calculate(global::MoDraw.Quote quote, Carriage carriage)
        {
            Calculate(quote, carriage, carriage.FrontPanel.Handle, true);

            // The back handle is quoted only when the system's general option enables dual access;
            // otherwise only the front handle counts.
            if (carriage.System.GeneralOption.DualAccess)
            {
                Calculate(quote, carriage, carriage.BackPanel.Handle, false);
            }
        }

        private static void Calculate(global::MoDraw.Quote quote, Carriage carriage, Handle handle, bool isFront)
        {
            // Each of the four listed keypad styles adds one kit and one wire; any other KeyPad
            // value adds nothing, not even a wire.
            switch (handle.KeyPad)
            {
                case Handle.KeyPadStyle.PIN_LCD:
                    quote.AddProduct(1.0, "EKPV401PKIT");
                    CalculateWire(quote, carriage, isFront);
                    break;
                case Handle.KeyPadStyle.LCD:
                    quote.AddProduct(1.0, "EKPV402PKIT");
                    CalculateWire(quote, carriage, isFront);
                    break;
                case Handle.KeyPadStyle.Standard:
                    quote.AddProduct(1.0, "EKPV403PKIT");
                    CalculateWire(quote, carriage, isFront);
                    break;

                case Handle.KeyPadStyle.TouchScreen:
                    quote.AddProduct(1.0, "EKPV401TSKIT");
                    CalculateWire(quote, carriage, isFront);
                    break;
            }

        }

        private static void CalculateWire(global::MoDraw.Quote quote, Carriage carriage, bool isFront)
        {
            // The isFront flag picks the front or the rear wire pattern, and the computed length
            // is passed to AddProduct alongside that pattern.
            string partNumber = isFront ? "EWFKP.J21J21.{0:00}" : "EWRKP.J22J22.{0:00}";
            double[] gauge = { 6, 10, 15, 25, 35, 50, 75 };
            // The length is half the carriage length plus the front panel height, converted to
            // feet and passed with the listed lengths to GetIncrementalValue. For example, a
            // 240-inch carriage with a 60-inch panel gives 180 inches, or 15 feet.
            double wireLengthFeet = Utility.GetIncrementalValue(Utility.Inches2Feet(carriage.GetCarriageLengthInches() / 2.0f + carriage.FrontPanel.Height), gauge);
            quote.AddProduct(1.0, partNumber, wireLengthFeet);
        }
    }
}
