/*
 * Builds the bill of materials for a floor. Width is split into pieces by Utility.SubLengths with
 * arguments 12 and 72. Each piece adds one board sized by depth and length, two supports, two
 * braces and one filler whose code depends on the floor type. Fixed end parts are then added, plus
 * two of each middle part per joint between pieces.
 */
using System;
using System.Linq;
using System.Management;
using Tortatia.MoMoney;
using Tortatia.Utilities;

namespace Tortatia.QuadraL
{
    public class Floor
    {
        public enum FloorType { First, Second }

        public double Depth { get; set; }
        public FloorType Type { get; set; }
        public double Width { get; set; }

        /// <summary>
        /// Every product code is formatted from the piece length, and the support code uses the
        /// length less 0.125.
        /// </summary>
        public void Calculate(BOM quote)
        {
            //trouve tout les spietjes de la longueur de la table
            var lengths = Utility.SubLengths(Width, 12, 72);

            //planches
            foreach (var length in lengths)
                quote.AddProduct(1, BOM.Format("QLFL2R.{0:8TH}.{1:000}.01", Depth, length), "", "");

            //supports
            foreach (var length in lengths)
                quote.AddProduct(2, BOM.Format("23.621.402.{0:0000_8TH}", length - 0.125), "", "");

            //brace chaise
            foreach (var length in lengths)
                quote.AddProduct(2, BOM.Format("23.621.411.{0:0000_8TH}", length), "", "");

            //entre pieces
            var filler = Type == FloorType.First ? "QLFLFILLER.{0:8TH}.01" : "QLFLFILLER.{0:8TH}.02";
            // First floors take the .01 filler and second floors the .02 one.
            foreach (var length in lengths)
                quote.AddProduct(1, BOM.Format(filler, length), "", "");

            //mains
            quote.AddProduct(2, "23.621.025.01", "", "");
            quote.AddProduct(2, "23.621.025.02", "", "");
            // There is one joint between each pair of pieces, clamped at 0 for an empty split; 3
            // pieces give 2 joints and 4 of each middle part.
            var quantityMiddle = Math.Max(0, lengths.Count - 1);
            quote.AddProduct(quantityMiddle * 2, "23.621.405.01", "", "");
            quote.AddProduct(quantityMiddle * 2, "23.621.406.01", "", "");
        }

        /// <summary>
        /// Width and depth arrive as float and are stored widened to double.
        /// </summary>
        public static Floor Create(float width, float depth, FloorType type)
        {
            return new Floor()
            {
                Width = width,
                Depth = depth,
                Type = type,
            };
        }
    }
}
