/*
 * Quotes the distance sensor option for one mobile carriage. Calculate opens the shared
 * OptDistanceSensor option, marks it included and adds two sensor parts and two sized sensor
 * cables before closing it. Cable lengths come from the carriage's distances, spacer and tandem
 * widths, length and trolley count.
 */
using System;
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Sensor : Product
    {
        public MobileCarriage MobileCarriage { get; set; }

        public static Sensor Create(MobileCarriage carriage)
        {
            return new Sensor()
            {
                MobileCarriage = carriage,
            };
        }

        public override void Calculate(Quote quote)
        {
            quote.BeginOption(SafeRAKOpts.OptDistanceSensor);
            // BeginOption and EndOption wrap every part added here, including the cables from
            // CalculateSensorWire.
            quote.SetIncluded(true);
            quote.Paint("", () =>
            {
                quote.AddProduct(1, "SR32.POS.SENSOR.IFM.CBL71");
                quote.AddProduct(1, "SR32.POS.SENSOR.IFM.CBL72");
            });
            this.CalculateSensorWire(quote);
            quote.EndOption();
        }

        public void CalculateSensorWire(Quote quote)
        {
            double distanceLeft = MobileCarriage.GetLeftDistance();
            double distanceRight = MobileCarriage.GetLeftDistance();

            double flueSpacer = MobileCarriage.FlueSpacer2.Value;
            double tandemWidth = MobileCarriage.TandemWidth2.Value;
            double length = MobileCarriage.GetLength();
            int trolleyQty = MobileCarriage.Trolleys.Count;

            // Inch sums are divided by 12 and rounded up to whole feet. With both distances at 30,
            // route1 is ceil(108 / 12) = 9, quoted as SR32.EW.CBL71A.009. route2 also adds 60
            // inches, the spacer, the tandem width, the carriage length and 24 per trolley.
            double route1 = Math.Ceiling((4 * 12 + distanceLeft + distanceRight) / 12);
            double route2 = Math.Ceiling((5 * 12 + distanceLeft + distanceRight + flueSpacer + tandemWidth + length + trolleyQty * 24) / 12);

            quote.Save();
            quote.SetCategory("Electrical / Wires");
            quote.AddProduct(1, "SR32.EW.CBL71A.{0:000}", route1);
            quote.AddProduct(1, "SR32.EW.CBL72A.{0:000}", route2);
            quote.Restore();
        }
    }
}
