/*
 * Prices one numbered motor cable for each section with HasMotor set on the carriage. Each length
 * is 36 + GetLeftDistance() × 3 + the cumulative section length + 18 per section so far. For
 * example, left distance 24 and sections 120 and 120 with a motor on the second give 36 + 72 + 240
 * + 36 = 384, which is 32 feet: "SR32.EW.CBL121A.032".
 */
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Motor : Product
    {
        public MobileCarriage MobileCarriage { get; set; }

        public override void Calculate(Quote quote)
        {
            double startLength = 36.0;
            double leftDistance = MobileCarriage.GetLeftDistance();
            double lengthSoFar = 0.0;
            double sectionCount = 0.0;
            int motorNumber = 0;
            foreach (Section section in MobileCarriage.Sections)
            {
                lengthSoFar += section.Length;
                sectionCount += 1.0;
                if (!section.HasMotor)
                {
                    continue;
                }
                double cableLength = startLength + leftDistance + lengthSoFar + 2.0 * leftDistance + sectionCount * 18.0;
                motorNumber++;
                quote.Save();
                quote.SetCategory("Electrical / Wires");
                quote.AddProduct(1.0, "SR32.EW.CBL12{0}A.{1:000}", motorNumber, cableLength / 12.0);
                quote.Restore();
            }
        }

        public static Motor Create(MobileCarriage carriage)
        {
            return new Motor
            {
                MobileCarriage = carriage
            };
        }
    }
}
