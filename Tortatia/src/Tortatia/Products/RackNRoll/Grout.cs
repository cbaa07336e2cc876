/*
 * Prices grout as a quote-only item with no drawing. When Included is set, it adds bags of one
 * part number to the bill of materials, and the bag count comes from the rail length and rail
 * type. Children is always empty, and the four draw methods do nothing.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using System;
using System.Collections.Generic;

namespace Tortatia.Products.RackNRoll
{
    public class Grout : IProduct
    {
        public bool Included { get; set; }
        public RackNRoll16System.RailTypeEnum RailType { get; set; }
        public float Length { get; set; }
        public IEnumerable<IProduct> Children => new List<IProduct>();

        public void DrawLayout(IGraphics2D drawer)
        {
        }

        public void DrawFront(IGraphics2D drawer)
        {
        }

        public void DrawSide(IGraphics2D drawer)
        {
        }

        public void Render(IDrawer3D drawer)
        {
        }

        public void Calculate(BOM quote)
        {
            if (!Included) return;

            // Rail types other than Grooved and Seismic add no grout.
            switch (RailType)
            {
                case RackNRoll16System.RailTypeEnum.Grooved: CalculateBag(quote, Length, 196.79999999999998); break;
                case RackNRoll16System.RailTypeEnum.Seismic: CalculateBag(quote, Length, 56.400000000000006); break;
            }
        }

        private static void CalculateBag(BOM quote, double totalRailsLength, double lengthBag)
        {
            // Rounds up and adds two spare bags. For example, a length of 400 with the grooved bag
            // length gives 400/196.8 ≈ 2.03, which rounds up to 3, so 5 bags. A length of 0 still
            // yields 2 bags.
            int Qty = (int)Math.Ceiling(totalRailsLength / lengthBag) + 2;

            quote.AddProduct(Qty, "C10.312.002", "", "", Material.MaterialEnum.Normal);
        }
    }
}
