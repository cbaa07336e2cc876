/*
 * Pairs a candidate carriage with the rail positions that produced it. The constructor copies the
 * rail list but keeps the carriage reference, while Clone copies both.
 */
namespace Tortatia.MoMoney.Products.Telletra
{
    using System.Collections.Generic;

    class CarriageRail
    {
        public Carriage Carriage;
        public List<float> Rails = new List<float>();

        public CarriageRail()
        {
        }

        public CarriageRail(Carriage carriage, List<float> rails)
        {
            Carriage = carriage;
            Rails.AddRange( rails );
        }

        public CarriageRail Clone()
        {
            CarriageRail Copy = new CarriageRail() { Carriage = Carriage.Clone() };
            Copy.Rails.AddRange( Rails );
            return Copy;
        }
    }
}
