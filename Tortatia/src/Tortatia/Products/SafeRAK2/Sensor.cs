/*
 * Prices the distance-sensor option for one mobile carriage. Inside BeginOption/EndOption on the
 * shared option object, it marks the option included, then adds the sensor parts and their cables.
 * The master carriage gets one extra sensor and one extra cable that other carriages do not.
 */
using MoDraw;
using System;

namespace Tortatia.Products.SafeRAK2
{
    public class Sensor : Product
    {
        public MobileCarriage MobileCarriage { get; set; }

        public static Sensor Create(MobileCarriage carriage)
        {
            return new Sensor
            {
                MobileCarriage = carriage
            };
        }

        public static Sensor CreateGen2(MobileCarriage carriage)
        {
            return new Sensor
            {
                MobileCarriage = carriage, 
            };
        }

        public override void Calculate(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptDistanceSensor);
                quote.SetIncluded(true);
                quote.Paint("", () =>
                {
                    quote.Save();
                    quote.SetCategory("Electrical");
                    if (MobileCarriage.Master)
                        quote.AddProduct(1, "SR32.POS.SENSOR.BLF.CBL71");

                    quote.AddProduct(1, "SR32.POS.SENSOR.BLF.CBL72");
                    quote.Restore();
                });

            // This runs before EndOption, so the cables are added inside the option like the
            // sensors.
            this.CalculateSensorWire(quote);


            quote.EndOption();
        }

        public void CalculateSensorWire(Quote quote)
        {
            var leftDimension = this.MobileCarriage.GetLeftDistance();
            var rightDimension = this.MobileCarriage.GetLeftDistance();
            var flueSpacerWidth = this.MobileCarriage.FlueSpacer2;
            var tandemWidth = this.MobileCarriage.TandemWidth2;
            var mcLength = this.MobileCarriage.GetLength();
            var trolleyCount = this.MobileCarriage.Trolleys.Count;


            // Both lengths are divided by 12 and rounded up. For example, both distances at 30 and
            // a flue spacer of 6 give ceil(108/12) = 9 and ceil(150/12) = 13.
            var xLarge = Math.Ceiling((48 + leftDimension + rightDimension) / 12);
            var xLong = Math.Ceiling((60 + leftDimension + rightDimension + flueSpacerWidth + 24) / 12);



            quote.Save();
            quote.SetCategory("Electrical / Wires");
            if (MobileCarriage.Master)
                quote.AddProduct(1, "SR32.EW1.CBL71A.{0:000}", xLarge);

            quote.AddProduct(1, "SR32.EW1.CBL72A.{0:000}", xLong);

            quote.Restore();
        }


    }
}
