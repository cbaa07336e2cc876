/*
 * Adds a count of one product code to a quote, based on a total rail length, when the item is
 * included. Calculate picks a per-unit length by rail type. CalculateBag then divides, rounds up
 * and adds two; rail types other than the two handled add nothing.
 */
using System;
using System.Collections.Generic;

using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Foundation.Canvas;
using Utils.Core;
using Tortatia.MoDraw.Main;
using Foundation.Drawing;
using Foundation.Drawing3D;

namespace Tortatia.Products.GrowNRoll
{
	/**
	 * Represents a bag of grout for a GrowNRoll project
	 */
    public class Grout : MoDraw.IProduct
    {
        public bool Included { get; set; }
        public GrowNRoll16System.RailTypeEnum RailType { get; set; }
        public float Length { get; set; }

        /// <summary>
        /// A new empty list is returned on each call, so this item never has children.
        /// </summary>
        public IEnumerable<MoDraw.IProduct> Children => new List<MoDraw.IProduct>();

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
            // Excluded items add nothing to the quote.
            if (!this.Included) return;

            switch (this.RailType)
            {
                case GrowNRoll16System.RailTypeEnum.Grooved:
                    CalculateBag(quote, this.Length, 196.79999999999998);
                    break;
                case GrowNRoll16System.RailTypeEnum.Seismic:
                    CalculateBag(quote, this.Length, 56.400000000000006);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Example: a length of 400 with the grooved length 196.79999999999998 gives about 2.03,
        /// rounded up to 3, plus 2 makes 5 units. A length of 0 still adds 2.
        /// </summary>
        private static void CalculateBag(BOM quote, double totalRailsLength, double lengthBag)
        {
            var bagCount = (int)Math.Ceiling(totalRailsLength / lengthBag);
            bagCount += 2;
            quote.AddProduct(bagCount, "C10.312.002", "", "", MaterialEnum.Normal);
        }
    }
}
