/*
 * One quote entry. TotalPrice and TotalWeight are computed from Quantity on each read, so 3 units
 * at 2.5 total 7.5.
 */
using Newtonsoft.Json;

namespace Tortatia.MoDesigner.Products
{
    public class QuoteLine
    {
        public int Quantity { get; set; }

        public string Product { get; set; }

        public string Color { get; set; }

        public string Description { get; set; }

        public double UnitPrice { get; set; }

        public double UnitWeight { get; set; }

        public double TotalPrice => Quantity * UnitPrice;

        public double TotalWeight => Quantity * UnitWeight;

    }
}
