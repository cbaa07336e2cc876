/*
 * Quotes grout bags from the summed width of all rails. A bag covers 196.8 for embedded rails and
 * 56.4 for seismic rails. Top-mounted rails, or NoGrout, add nothing.
 */
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Grout : Product
    {
        public SafeRAK SafeRAK { get; set; }

        public static Grout Create(SafeRAK safeRAK)
        {
            return new Grout
            {
                SafeRAK = safeRAK
            };
        }

        public override void Calculate(Quote quote)
        {
            switch (SafeRAK.RailType)
            {
                case Rail.RailTypeEnum.Embedded: CalculateBag(quote, lengthBag: 196.8); break;
                case Rail.RailTypeEnum.Seismic: 
                    CalculateBag(quote, lengthBag: 56.4); 
                    break;
                case Rail.RailTypeEnum.TopMounted: 
                    break;
            }
        }

        void CalculateBag(Quote quote, double lengthBag)
        {
            if (SafeRAK.NoGrout)
            {
                return;
            }

            double length = 0;
            foreach (var rail in SafeRAK.Rails)
            {
                length += rail.Width;
            }

            // The bag count is rounded up before 2 are added: rails totalling 400 with 196.8 bags
            // give ceil(2.03) = 3, then 5.
            var count = (int)System.Math.Ceiling(length / lengthBag);
            count += 2; // quantidade adiciona de forma aleatorio

            quote.AddProduct(count, "C10.312.002");
        }
    }
}
