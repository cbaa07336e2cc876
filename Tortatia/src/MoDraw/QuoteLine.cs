/*
 * Holds one quoted product line: identity fields that Quote uses to merge lines, a quantity, and
 * unit price and weight from which the totals are derived.
 */
namespace MoDraw {
    public class QuoteLine {
        public bool Buyout { get; set; }

        public string Category { get; set; }

        public string Color { get; set; }

        public string Description { get; set; }

        public bool Included { get; set; }

        public bool AllowZero { get; set; }

        public string Options { get; set; }

        public string Product { get; set; }

        public double Quantity { get; set; }

        public string System { get; set; }

        /// <summary>
        /// Example: quantity 3 at unit price 12.5 gives 37.5; quantity 0 gives 0.
        /// </summary>
        public double TotalPrice {
            get {
                return Quantity * UnitPrice;
            }
        }

        public double TotalWeight {
            get {
                return Quantity * UnitWeight;
            }
        }

        public bool Unique { get; set; }

        public double UnitPrice { get; set; }

        public double UnitWeight { get; set; }
    }
}
