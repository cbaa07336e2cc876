/*
 * Adds one motor cable to the quote for each motorised section of a mobile carriage. Each cable is
 * sized by the cumulative length up to that section plus fixed allowances.
 */
namespace Tortatia.Products.SafeRAK2
{
    public class Motor : global::MoDraw.Product
    {
        #region Methods

        public override void Calculate(global::MoDraw.Quote quote)
        {
            var diste = 36.0;
            // distd is half the carriage width, from MobileCarriage.GetLeftDistance.
            var distd = MobileCarriage.GetLeftDistance();
            var length = 0.0;
            var qnt = 0.0;
            var count = 0;
            foreach (var section in MobileCarriage.Sections)
            {
                // Length and count grow for every section, motorised or not, so each cable covers
                // the whole run up to its section.
                length += section.Length;
                qnt++;

                if (section.HasMotor == false)
                {
                    continue;
                }
                // This works out to 36 + 3 × half width + run + 18 × sections so far. For example,
                // half width 24 and a first section of 120 give 36 + 72 + 120 + 18 = 246, and 246
                // / 12 = 20.5.
                var l = diste + distd + length + 2 * distd + qnt * 1.5 * 12;
                count++;
                quote.Save();
                quote.SetCategory("Electrical / Wires");
                // count numbers the motorised sections 1, 2, … and is formatted into the part
                // code, followed by the length divided by 12.
                quote.AddProduct(1, @"SR32.EW.CBL12{0}A.{1:000}", count, l / 12);
                quote.Restore();
            }
        }

        public static Motor Create(MobileCarriage carriage)
        {
            return new Motor
            {
                MobileCarriage = carriage,
            };
        }

        #endregion

        #region Properties

        public MobileCarriage MobileCarriage { get; set; }

        #endregion
    }
}
