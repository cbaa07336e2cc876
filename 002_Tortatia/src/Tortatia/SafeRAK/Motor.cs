using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Motor : Product
    {
        public MobileCarriage MobileCarriage { get; set; }

        /// <summary>
        /// One motor cable for each section that has a motor, numbered 1, 2, … in section order.
        /// The length in inches grows with the distance along the carriage and 18 per section
        /// passed, then is divided by 12 for feet.
        /// </summary>
        public override void Calculate(Quote quote)
        {
            double num = 36.0;
            double leftDistance = MobileCarriage.GetLeftDistance();
            double num2 = 0.0;
            double num3 = 0.0;
            int num4 = 0;
            foreach (Section section in MobileCarriage.Sections)
            {
                num2 += section.Length;
                num3 += 1.0;
                if (!section.HasMotor)
                {
                    continue;
                }
                double num5 = num + leftDistance + num2 + 2.0 * leftDistance + num3 * 18.0;
                num4++;
                quote.Save();
                quote.SetCategory("Electrical / Wires");
                quote.AddProduct(1.0, "SR32.EW.CBL12{0}A.{1:000}", num4, num5 / 12.0);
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
